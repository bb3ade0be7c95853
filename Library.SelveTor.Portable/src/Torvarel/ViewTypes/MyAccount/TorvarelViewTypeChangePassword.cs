/*
 * Describes the change-password page. The account base supplies the page name, and this class sets
 * the step, tags and template and builds its Save and Close events once when constructed.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount
{
    public class TorvarelViewTypeChangePassword : TorvarelViewTypeMyAccountBase
    {
        public override string PageApplicationStep => "ChangePassword";

        public override string[] Tags => new[]
        {
            "Account",
            "ManageAccount",
            PageApplicationStep
        };

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.ChangePasswordPage;

        public TorvarelEventType SaveChangePasswordEvent { get; }

        public TorvarelEventType CloseChangePasswordEvent { get; }

        public TorvarelViewTypeChangePassword()
        {
            // The property names differ from the error view's, but the event names "Save" and
            // "Close" match it.
            SaveChangePasswordEvent = TorvarelEventType.BuildEvent(this, "Save");

            CloseChangePasswordEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }
}
