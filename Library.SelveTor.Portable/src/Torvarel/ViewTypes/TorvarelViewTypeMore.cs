/*
 * "More" menu view: it uses the options template, and its step repeats its name. It holds one
 * event per menu entry. The constructor builds all thirteen events once, each with the
 * LinearLayout trigger, so the values stay the same for the lifetime of a view instance.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeMore : TorvarelViewType
	{
		public override string PageApplicationName => "More";

		/// <summary>
		/// Like the Home and Find views, the step is simply the application name, so a change to
		/// the name moves both.
		/// </summary>
		public override string PageApplicationStep => PageApplicationName;

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

		public TorvarelEventType HomeEvent { get; }

		public TorvarelEventType TrackYourItemEvent { get; }

		public TorvarelEventType SendAnItemEvent { get; }

		public TorvarelEventType BookARedeliveryEvent { get; }

		public TorvarelEventType ServicesNearYouEvent { get; }

		/// <summary>
		/// Typed as an address-finder navigation event rather than a plain event, matching the
		/// property of the same name on the home view.
		/// </summary>
		public TorvarelEventTypeAddressFinderNavigation FindAPostcodeOrAddressEvent { get; }

		public TorvarelEventType MyPostageReceiptsEvent { get; }

		public TorvarelEventType RefundFormDownloadEvent { get; }

		public TorvarelEventType PrivacyNoticeEvent { get; }

		public TorvarelEventType TermsAndConditionsEvent { get; }

		public TorvarelEventType AccessibilityEvent { get; }

		public TorvarelEventType HelpEvent { get; }

		public TorvarelEventType LogoutEvent { get; }

		/// <summary>
		/// Each entry here repeats the event name string used by the home view for the same
		/// destination. If one string changes, update the other as well to keep the event names
		/// aligned across both screens.
		/// </summary>
		public TorvarelViewTypeMore()
		{
			HomeEvent = TorvarelEventType.BuildEvent(this, "Home", TorvarelActionTriggerType.LinearLayout);
			TrackYourItemEvent = TorvarelEventType.BuildEvent(this, "TrackYourItem", TorvarelActionTriggerType.LinearLayout);
			SendAnItemEvent = TorvarelEventType.BuildEvent(this, "SendAnItem", TorvarelActionTriggerType.LinearLayout);
			BookARedeliveryEvent = TorvarelEventType.BuildEvent(this, "BookARedelivery", TorvarelActionTriggerType.LinearLayout);
			ServicesNearYouEvent = TorvarelEventType.BuildEvent(this, "ServicesNearYou", TorvarelActionTriggerType.LinearLayout);
			// Built with BuildAddressFinderNavigationEvent, not BuildEvent, so its type differs
			// from the other menu events.
			FindAPostcodeOrAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAPostcodeOrAddress", TorvarelActionTriggerType.LinearLayout);
			MyPostageReceiptsEvent = TorvarelEventType.BuildEvent(this, "MyPostageReceipts", TorvarelActionTriggerType.LinearLayout);
			RefundFormDownloadEvent = TorvarelEventType.BuildEvent(this, "RefundFormDownload", TorvarelActionTriggerType.LinearLayout);
			PrivacyNoticeEvent = TorvarelEventType.BuildEvent(this, "PrivacyNotice", TorvarelActionTriggerType.LinearLayout);
			TermsAndConditionsEvent = TorvarelEventType.BuildEvent(this, "TermsAndConditions", TorvarelActionTriggerType.LinearLayout);
			AccessibilityEvent = TorvarelEventType.BuildEvent(this, "Accessibility", TorvarelActionTriggerType.LinearLayout);
			HelpEvent = TorvarelEventType.BuildEvent(this, "Help", TorvarelActionTriggerType.LinearLayout);
			LogoutEvent = TorvarelEventType.BuildEvent(this, "Logout", TorvarelActionTriggerType.LinearLayout);
		}
	}
}
