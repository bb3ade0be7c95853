using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Application's Terms of Use for the <see cref="TorvarelTemplateType.Login"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTermsOfUseDialog : TorvarelViewType
    {
        /// <summary>
        /// This dialog derives from TorvarelViewType directly, so it sets its own application name.
        /// </summary>
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Login;
        public override string PageApplicationName => "TermsOfUse";
        public override string PageApplicationStep => "TermsOfUse";
        public override string[] Tags => new[] { "TermsOfUse" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTermsOfUseDialog"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTermsOfUseDialog() : base()
        {
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel", null, null);
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue", null, null);
            // The two policy links use the Info trigger, while Continue and Cancel are plain
            // events.
            AppTermsOfUseEvent = TorvarelEventType.BuildEvent(this, "AppTermsOfUse", TorvarelActionTriggerType.Info, null);
            PrivacyPolicyEvent = TorvarelEventType.BuildEvent(this, "PrivacyPolicy", TorvarelActionTriggerType.Info, null);
        }

        public TorvarelEventType ContinueEvent { get; }
        public TorvarelEventType CancelEvent { get; }
        public TorvarelEventType AppTermsOfUseEvent { get; }
        public TorvarelEventType PrivacyPolicyEvent { get; }
    }
}
