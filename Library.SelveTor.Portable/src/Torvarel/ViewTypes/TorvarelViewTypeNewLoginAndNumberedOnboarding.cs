/*
 * Defines the login/registration screen and five onboarding screens as TorvarelViewType
 * descriptions. Each class fixes its page step and tags, and the login screen also fixes its name
 * and template. Each constructor builds that screen's events by passing itself and an event name
 * to TorvarelEventType.BuildEvent. All six classes override BackButtonEvent to return null instead
 * of the base class value. The onboarding classes take their page name and template from
 * TorvarelViewTypeOnboardingBase, because none of them overrides those here.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeNewLogin : TorvarelViewType
    {
        /// <summary>
        /// The name and the step are the same string, "Login_Registration", and the single tag
        /// repeats it.
        /// </summary>
        public override string PageApplicationName => "Login_Registration";

        public override string PageApplicationStep => "Login_Registration";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Login;
        public override string[] Tags => new[] {"Login_Registration"};

        public TorvarelViewTypeNewLogin()
        {
            // This is the only event here that passes a third argument,
            // TorvarelActionTriggerType.Info; the other three use the two-argument form.
            SeeWhatNewEvent =
                TorvarelEventType.BuildEvent(this, "WhatsNew", TorvarelActionTriggerType.Info);
            RegisterEvent = TorvarelEventType.BuildEvent(this, "Register");
            LoginEvent = TorvarelEventType.BuildEvent(this, "Login");
            // The property name differs from the event name it is built with; "TrackAnItem" is the
            // string that BuildEvent receives.
            TrackYourItemsWithoutLoggingIn = TorvarelEventType.BuildEvent(this, "TrackAnItem");
        }

        public override TorvarelEventType BackButtonEvent => null;

        public TorvarelEventType LoginEvent { get; }
        public TorvarelEventType RegisterEvent { get; }
        public TorvarelEventType TrackYourItemsWithoutLoggingIn { get; }
        public TorvarelEventType SeeWhatNewEvent { get; }
    }

    /// <summary>
    /// Every onboarding screen builds a "Close" event, so each screen reuses the same event name
    /// with a different view instance.
    /// </summary>
    public class TorvarelViewTypeOnboarding1 : TorvarelViewTypeOnboardingBase
    {
        public override string PageApplicationStep => "DeliveringBetterExperiences";
        public override string[] Tags => new[] {"Onboarding", "DeliveringBetterExperiences"};
        public override TorvarelEventType BackButtonEvent => null;

        public TorvarelEventType NextEvent { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeOnboarding1()
        {
            NextEvent = TorvarelEventType.BuildEvent(this, "Next");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }

    public class TorvarelViewTypeOnboarding2 : TorvarelViewTypeOnboardingBase
    {
        public override string PageApplicationStep => "TrackingJustGotPersonal";
        public override string[] Tags => new[] {"Onboarding", "TrackingJustGotPersonal"};
        public override TorvarelEventType BackButtonEvent => null;

        public TorvarelEventType NextEvent { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeOnboarding2()
        {
            NextEvent = TorvarelEventType.BuildEvent(this, "Next");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }

    public class TorvarelViewTypeOnboarding3 : TorvarelViewTypeOnboardingBase
    {
        public override string PageApplicationStep => "MoreThanMeetsTheEye";
        public override string[] Tags => new[] {"Onboarding", "MoreThanMeetsTheEye"};
        public override TorvarelEventType BackButtonEvent => null;

        public TorvarelEventType NextEvent { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeOnboarding3()
        {
            NextEvent = TorvarelEventType.BuildEvent(this, "Next");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }

    /// <summary>
    /// By class name this sits between screens 3 and 4, and it has the same Next and Close events
    /// as screens 1 to 3.
    /// </summary>
    public class TorvarelViewTypeOnboarding3DeliveryPreferences : TorvarelViewTypeOnboardingBase
    {
        public override string PageApplicationStep => "TellUsYourDeliveryPreferences";
        public override string[] Tags => new[] {"Onboarding", "TellUsYourDeliveryPreferences"};
        public override TorvarelEventType BackButtonEvent => null;

        public TorvarelEventType NextEvent { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeOnboarding3DeliveryPreferences()
        {
            NextEvent = TorvarelEventType.BuildEvent(this, "Next");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }

    public class TorvarelViewTypeOnboarding4 : TorvarelViewTypeOnboardingBase
    {
        public override string PageApplicationStep => "AndItDoesntEndThere";
        public override string[] Tags => new[] {"Onboarding", "AndItDoesntEndThere"};
        public override TorvarelEventType BackButtonEvent => null;

        public TorvarelEventType GetStartedEvent { get; }
        public TorvarelEventType CloseEvent { get; }

        public TorvarelViewTypeOnboarding4()
        {
            // The last numbered screen has a "GetStarted" event in place of Next; its Close event
            // is built the same way as on the other onboarding screens.
            GetStartedEvent = TorvarelEventType.BuildEvent(this, "GetStarted");
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close");
        }
    }
}
