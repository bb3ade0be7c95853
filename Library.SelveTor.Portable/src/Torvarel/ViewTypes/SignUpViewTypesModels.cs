using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Sign up hello user for the <see cref="TorvarelTemplateType.RegistrationStartPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpHelloUser : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep =>  "RegistrationStart";
        /// <summary>
        /// The last tag is the step itself, so renaming PageApplicationStep also changes this tag.
        /// </summary>
        public override string[] Tags => new [] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStartPage;

        public TorvarelEventType LetsGetStartedEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpHelloUser"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpHelloUser() : base()
        {
            LetsGetStartedEvent = TorvarelEventType.BuildEvent(this, "LetsGetStarted", null, null);
        }
    }
    /// <summary>
    /// Sign up notifications for the <see cref="TorvarelTemplateType.NotificationsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpNotifications : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "Notifications";
        /// <summary>
        /// Tagged "Login" rather than "Registration", unlike the other sign-up screens.
        /// </summary>
        public override string[] Tags => new[] { "Login_Registration", "Login", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.NotificationsPage;

        public TorvarelEventType GetNotifiedEvent { get; }
        public TorvarelEventType MaybeLaterEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpNotifications"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpNotifications() : base()
        {
            GetNotifiedEvent = TorvarelEventType.BuildEvent(this, "GetNotified", null, null);
            MaybeLaterEvent = TorvarelEventType.BuildEvent(this, "MaybeLater", null, null);
        }
    }
    /// <summary>
    /// Sign up mobile for the <see cref="TorvarelTemplateType.RegistrationStepsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpMobile : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "Mobile";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        /// <summary>
        /// The mobile, email, password, address and preferences screens all share
        /// RegistrationStepsPage. Their steps and tags are what keep them apart.
        /// </summary>
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStepsPage;

        public TorvarelEventType ContinueEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpMobile"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpMobile() : base()
        {
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue", null, null);
        }
    }

    /// <summary>
    /// Having trouble for the <see cref="TorvarelTemplateType.RegistrationPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpHavingTrouble : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "HavingTrouble";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationPage;

        public TorvarelEventType ResendEmailEvent { get; }
        public TorvarelEventType AppSupportEvent { get; }
        public TorvarelEventType CloseEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpHavingTrouble"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpHavingTrouble() : base()
        {
            ResendEmailEvent = TorvarelEventType.BuildEvent(this, "ResendEmail", null, null);
            // Only the support link uses the Info trigger. The other two buttons are plain events.
            AppSupportEvent = TorvarelEventType.BuildEvent(this, "AppSupport", TorvarelActionTriggerType.Info, null);
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close", null, null);
        }
    }

    /// <summary>
    /// Sign up Mobile for the <see cref="TorvarelTemplateType.RegistrationStepsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpMobileError : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "MobileError";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStepsPage;
        /// <summary>
        /// The property builds a new error on each read. 21 is the code for this view. The codes
        /// run 21 to 25 across the sign-up error screens, and OCR scan uses 18, so pick an unused
        /// number when adding one.
        /// </summary>
        public NetworkError ErrorInvalidMobile => NetworkError.BuildErrorForSpecificView(this, PageApplicationName, 21, StringResource.please_enter_a_valid_uk_phone_, TorvarelErrorTypeCategory.FieldValidation, null, null);
        public TorvarelEventType ContinueEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpMobileError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpMobileError() : base()
        {
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue", null, null);
        }
    }

    /// <summary>
    /// Sign up Email for the <see cref="TorvarelTemplateType.RegistrationStepsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpEmailError : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "EmailError";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStepsPage;
        /// <summary>
        /// Code 22 is this screen's field validation error and must not match the other views'
        /// codes.
        /// </summary>
        public NetworkError ErrorInvalidEmail => NetworkError.BuildErrorForSpecificView(this, PageApplicationName, 22, StringResource.please_enter_a_valid_email, TorvarelErrorTypeCategory.FieldValidation, null, null);

        public TorvarelEventType ContinueEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpEmailError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpEmailError() : base()
        {
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue", null, null);
        }
    }

    /// <summary>
    /// Sign up password error for the <see cref="TorvarelTemplateType.RegistrationStepsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpPasswordError : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "PasswordError";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStepsPage;
        /// <summary>
        /// Code 23. The message comes from the string resource, so it follows the app's
        /// localisation.
        /// </summary>
        public NetworkError ErrorInvalidPassword => NetworkError.BuildErrorForSpecificView(this, PageApplicationName, 23, StringResource.make_sure_your_password_contains_all_, TorvarelErrorTypeCategory.FieldValidation, null, null);
        public TorvarelEventType NextEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignUpPasswordError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignUpPasswordError() : base()
        {
            NextEvent = TorvarelEventType.BuildEvent(this, "Next", null, null);
        }
    }

    /// <summary>
    /// Sign up address for the <see cref="TorvarelTemplateType.RegistrationStepsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignupAddressError : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "AddressError";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStepsPage;
        /// <summary>
        /// Code 24, reported as a field validation error.
        /// </summary>
        public NetworkError ErrorInvalidAddress => NetworkError.BuildErrorForSpecificView(this, PageApplicationName, 24, StringResource.please_enter_a_valid_postcode_or_address, TorvarelErrorTypeCategory.FieldValidation, null, null);
        public TorvarelEventType FindAddressEvent { get; }
        public TorvarelEventType EnterAddressManuallyEvent { get; }

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeSignupAddressError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeSignupAddressError() : base()
        {
            // The tracked label is "Continue", even though the property is named FindAddressEvent.
            FindAddressEvent = TorvarelEventType.BuildEvent(this, "Continue", null, null);
            EnterAddressManuallyEvent = TorvarelEventType.BuildEvent(this, "EnterAddressManually", null, null);
        }
    }

    /// <summary>
    /// Sign up preferences for the <see cref="TorvarelTemplateType.RegistrationStepsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeSignUpPreferencesError : TorvarelViewTypeSignupBase
    {
        public override string PageApplicationStep => "PreferencesError";
        public override string[] Tags => new[] { "Login_Registration", "Registration", PageApplicationStep };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.RegistrationStepsPage;
        /// <summary>
        /// Code 25. It is a system validation error rather than a field error. Its message joins
        /// two resources with one space, for example "Oops" and the check-connection text.
        /// </summary>
        public NetworkError ErrorSomethingWentWrongInternetConnection => NetworkError.BuildErrorForSpecificView(this, PageApplicationName, 25, $"{StringResource.oops} {StringResource.something_went_wrong_please_check_}", TorvarelErrorTypeCategory.SystemValidation, null, null);

    }
}
