/*
 * Describes the change-password page in its error state. It reuses the template and tags of the
 * plain change-password view and exposes two errors built with the page name from the account
 * base. The constructor creates the Close, Save and TryAgain events once, so every read returns
 * the same event objects.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.Errors
{
    public class TorvarelViewTypeChangePasswordError : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "ChangePasswordError";

        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.ChangePasswordPage;

        /// <summary>
        /// A new NetworkError is built on every read. This field-level message passes 16, while the
        /// records mismatch below passes 17 under the system category.
        /// </summary>
        public NetworkError ErrorPasswordMustContain =>
            NetworkError.BuildErrorForSpecificView(
                this, PageApplicationName, 16,
                StringResource.your_password_must_have_,
                TorvarelErrorTypeCategory.FieldValidation);

        public NetworkError ErrorCurrentPasswordDoesNotMatch =>
            NetworkError.BuildErrorForSpecificView(
                this, PageApplicationName, 17,
                StringResource.your_current_password_does_not_match_our_records,
                TorvarelErrorTypeCategory.SystemValidation);

        public TorvarelEventType TryAgainEvent { get; }

        public TorvarelEventType SaveEvent { get; }

        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeChangePasswordError()
        {
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");

            SaveEvent = TorvarelEventType.BuildEvent(this, "Save");

            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
        }
    }
}
