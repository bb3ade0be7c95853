/*
 * Describes the delete-account page. It shares its template with the two delete-account
 * authentication views and builds one "DeleteAccount" event when constructed.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public class TorvarelViewTypeDeleteAccount : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "DeleteAccount";

        /// <summary>
        /// A new array is built on every read, and the last tag follows PageApplicationStep.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.DeleteAccountPage;

        public TorvarelEventType DeleteAccountEvent { get; }

        public TorvarelViewTypeDeleteAccount()
        {
            DeleteAccountEvent = TorvarelEventType.BuildEvent(this, "DeleteAccount");
        }
    }
}
