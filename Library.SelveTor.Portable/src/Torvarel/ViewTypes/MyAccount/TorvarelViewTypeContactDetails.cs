/*
 * Describes the contact-details page with the account page name, a tag list ending in its step,
 * and a single Save event built once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public class TorvarelViewTypeContactDetails : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "ContactDetails";

        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.ContactDetailsPage;

        public TorvarelEventType SaveContactDetailsEvent { get; }

        public TorvarelViewTypeContactDetails()
        {
            SaveContactDetailsEvent = TorvarelEventType.BuildEvent(this, "Save");
        }
    }
}
