/*
 * Describes the personal-details page with the account page name, its own template and one Save
 * event built once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public class TorvarelViewTypePersonalDetails : TorvarelViewTypeMyAccountBase
    {
        /// <summary>
        /// This reads PageApplicationStep, which is declared below, so the last tag is
        /// "PersonalDetails"; the order of declaration does not matter.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override string PageApplicationStep => "PersonalDetails";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.PersonalDetailsPage;

        public TorvarelEventType SavePersonalDetailsEvent { get; }

        public TorvarelViewTypePersonalDetails()
        {
            SavePersonalDetailsEvent = TorvarelEventType.BuildEvent(this, "Save");
        }
    }
}
