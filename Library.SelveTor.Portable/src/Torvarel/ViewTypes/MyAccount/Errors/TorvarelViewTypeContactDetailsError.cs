/*
 * Describes the contact-details page in its error state. It shares the template of the plain
 * contact-details view and adds one field-validation error and a Save event, made once in the
 * constructor.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.Errors
{
    public class TorvarelViewTypeContactDetailsError : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "ContactDetailsError";

        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.ContactDetailsPage;

        /// <summary>
        /// A new NetworkError is built on each read, tied to this view and the account page name
        /// with number 14.
        /// </summary>
        public NetworkError ErrorInvalidMobileNumber =>
            NetworkError.BuildErrorForSpecificView(
                this, PageApplicationName, 14,
                StringResource.please_enter_a_valid_uk_phone_,
                TorvarelErrorTypeCategory.FieldValidation);

        public TorvarelEventType SaveEvent { get; }

        public TorvarelViewTypeContactDetailsError()
        {
            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");
        }
    }
}
