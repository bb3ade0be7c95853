/*
 * Describes the password prompt shown before an account is deleted. It uses the delete-account
 * template and has Delete and Close events made once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public class
        TorvarelViewTypeDeleteAccountAuthentication : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "DeleteAccountAuthentication";

        /// <summary>
        /// These tags are literals rather than the step name, and the matching error view differs
        /// only in its last tag.
        /// </summary>
        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            "DeleteAccount",
            "Authentication"
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.DeleteAccountPage;

        public TorvarelEventType DeleteEvent { get; }

        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeDeleteAccountAuthentication()
        {
            DeleteEvent = TorvarelEventType.BuildEvent(this, "Delete");

            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }
}
