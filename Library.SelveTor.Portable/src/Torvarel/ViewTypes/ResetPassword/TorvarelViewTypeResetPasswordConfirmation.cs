/*
 * Describes the reset-password confirmation step under the shared "ResetPassword" name. Its
 * Continue event is built without a trigger argument, whereas the entry page's Continue uses
 * Button.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ResetPassword
{
    #region TorvarelViewTypeResetPasswordConfirmation

    public class TorvarelViewTypeResetPasswordConfirmation : TorvarelViewTypeResetPasswordBase
    {
        public override string PageApplicationStep => "Confirmation";

        public TorvarelEventType ContinueEvent { get; }

        public TorvarelViewTypeResetPasswordConfirmation() : base()
        {
            this.ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue");
        }
    }

    #endregion TorvarelViewTypeResetPasswordConfirmation
}
