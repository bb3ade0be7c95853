/*
 * Describes the reset-password entry page, whose step equals its page name "ResetPassword". It
 * carries a Continue event and two errors keyed to that name.
 */
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes.ResetPassword
{
    #region TorvarelViewTypeResetPassword

    public class TorvarelViewTypeResetPassword : TorvarelViewTypeResetPasswordBase
    {
        public override string PageApplicationStep => this.PageApplicationName;

        public TorvarelEventType ContinueEvent { get; }

        /// <summary>
        /// Sequence 1 goes through BuildErrorGeneral with no message resource. Sequence 2 names its
        /// message and marks it as FieldValidation.
        /// </summary>
        public NetworkError ErrorGeneral => NetworkError.BuildErrorGeneral(this.PageApplicationName,
            errorSequence: 1);
        public NetworkError ErrorInvalidEmail => NetworkError.BuildError(this.PageApplicationName,
            errorSequence: 2,
            errorType: StringResource.error_please_enter_a_valid_email_adress_and_then_try_again,
            errorCategory: TorvarelErrorTypeCategory.FieldValidation
        );

        public TorvarelViewTypeResetPassword() : base()
        {
            // Continue is given the Button trigger explicitly here.
            this.ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue", TorvarelActionTriggerType.Button);
        }

    }

    #endregion TorvarelViewTypeResetPassword
}
