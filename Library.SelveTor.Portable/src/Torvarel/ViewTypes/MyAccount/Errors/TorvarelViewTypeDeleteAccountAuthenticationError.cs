/*
 * Describes the delete-account password check after a failed attempt. It uses the delete-account
 * template, one field-validation error and a TryAgain event made once in the constructor.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.Errors
{
    public class TorvarelViewTypeDeleteAccountAuthenticationError :
        TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "DeleteAccountAuthenticationError";

        /// <summary>
        /// Unlike most account views, these tags are literals and end in "AuthenticationError"
        /// rather than in the step name. Changing the step therefore does not change them.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            "DeleteAccount",
            "AuthenticationError"
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.DeleteAccountPage;

        public NetworkError ErrorYourPasswordDoesNotMatch =>
            NetworkError.BuildErrorForSpecificView(
                this, PageApplicationName, 15,
                StringResource.your_password_does_not_match_our_records,
                TorvarelErrorTypeCategory.FieldValidation);

        public TorvarelEventType TryAgainEvent { get; }

        public TorvarelViewTypeDeleteAccountAuthenticationError()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
        }
    }
}
