/*
 * Onboarding screens share the application name "Onboarding" and the onboarding template through
 * an abstract base. Each numbered subclass supplies a step and one forward event, built once in
 * its constructor. The first two screens drop the back-button event. The last class overrides the
 * name as well, so it reports as the login and registration landing page rather than as an
 * onboarding step.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public abstract class TorvarelViewTypeOnboardingBase : TorvarelViewType
	{
		/// <summary>
		/// Every subclass inherits this name except the main landing screen, which overrides it.
		/// </summary>
		public override string PageApplicationName => "Onboarding";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Onboarding;
	}

	public class TorvarelViewTypeOnboarding0SelveTor : TorvarelViewTypeOnboardingBase
	{
		public override string PageApplicationStep => "SelveTor";

		/// <summary>
		/// The first screen exposes no back-button event.
		/// </summary>
		public override TorvarelEventType BackButtonEvent => null;

		public TorvarelEventType NextEvent { get; }

		public TorvarelViewTypeOnboarding0SelveTor()
		{
			NextEvent = TorvarelEventType.BuildEvent(this, "Next");
		}
	}

	public class TorvarelViewTypeOnboarding1TheNewSelveTorApp : TorvarelViewTypeOnboardingBase
	{
		public override string PageApplicationStep => "TheNewSelveTorApp";

		/// <summary>
		/// The second screen also sets the back-button event to null. From the third screen onward,
		/// the base value is kept.
		/// </summary>
		public override TorvarelEventType BackButtonEvent => null;

		public TorvarelEventType NextEvent { get; }

		public TorvarelViewTypeOnboarding1TheNewSelveTorApp()
		{
			NextEvent = TorvarelEventType.BuildEvent(this, "Next");
		}
	}

	public class TorvarelViewTypeOnboarding2TrackYourDelivery : TorvarelViewTypeOnboardingBase
	{
		public override string PageApplicationStep => "TrackYourDelivery";

		/// <summary>
		/// Returns the same template the base already supplies.
		/// </summary>
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Onboarding;

		public TorvarelEventType NextEvent { get; }

		public TorvarelViewTypeOnboarding2TrackYourDelivery()
		{
			NextEvent = TorvarelEventType.BuildEvent(this, "Next");
		}
	}

	public class TorvarelViewTypeOnboarding3SendAnItem : TorvarelViewTypeOnboardingBase
	{
		public override string PageApplicationStep => "SendAnItem";

		/// <summary>
		/// Returns the same template the base already supplies, as on the previous screen.
		/// </summary>
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Onboarding;

		public TorvarelEventType NextEvent { get; }

		public TorvarelViewTypeOnboarding3SendAnItem()
		{
			NextEvent = TorvarelEventType.BuildEvent(this, "Next");
		}
	}

	public class TorvarelViewTypeOnboarding4FindAddressesAndServices : TorvarelViewTypeOnboardingBase
	{
		/// <summary>
		/// The step string contains an ampersand, so any code that builds paths or keys from it
		/// will see that character.
		/// </summary>
		public override string PageApplicationStep => "FindAddresses&Services";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Onboarding;

		/// <summary>
		/// This screen ends the sequence with a GetStarted event instead of Next.
		/// </summary>
		public TorvarelEventType GetStartedEvent { get; }

		public TorvarelViewTypeOnboarding4FindAddressesAndServices()
		{
			GetStartedEvent = TorvarelEventType.BuildEvent(this, "GetStarted");
		}
	}

	/// <summary>
	/// Inherits from the onboarding base but replaces the name, step and template, so none of the
	/// base's values reach the page data.
	/// </summary>
	public class TorvarelViewTypeOnboarding5MainLanding : TorvarelViewTypeOnboardingBase
	{
		public override string PageApplicationName => "Login_Registration";

		public override string PageApplicationStep => "Login_Registration";

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.LoginRegistration;
	}
}
