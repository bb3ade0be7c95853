/*
 * Home page view: its step equals its name "Home", it uses the homepage template, and it has no
 * breadcrumb or back-button event. The constructor builds one event per home tile once. Carousel
 * clicks are instead built on demand per card, because each card has its own description and link.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeHome : TorvarelViewType
	{
		public override string PageApplicationName => "Home";

		public override string PageApplicationStep => PageApplicationName;

		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Homepage;

		public override TorvarelBreadCrumbType PageBreadCrumb => TorvarelBreadCrumbType.None;

		public override TorvarelEventType BackButtonEvent => null;

		public TorvarelEventType TrackYourItemEvent { get; }

		public TorvarelEventType TrackYourCollectionEvent { get; }

		public TorvarelEventType SendAnItemEvent { get; }

		public TorvarelEventType BookARedeliveryEvent { get; }

		public TorvarelEventType ServicesNearYouEvent { get; }

		/// <summary>
		/// Unlike the other home events, this one is a dedicated address-finder navigation type,
		/// produced by BuildAddressFinderNavigationEvent.
		/// </summary>
		public TorvarelEventTypeAddressFinderNavigation FindAPostcodeOrAddressEvent { get; }

		public TorvarelEventType MyPostageReceiptsEvent { get; }

		public TorvarelEventType HelpAndSupportEvent { get; }

		/// <summary>
		/// A carousel card click carries the same fields as a button event, named after the card's
		/// description, plus the link the card opens.
		/// </summary>
		public TorvarelComplexEventType CarouselClickEvent(string description, string link)
		{
			// The temporary event is only a source for the name, trigger and action name. Its
			// action event name is passed explicitly as the page path without prefix plus
			// ">Carousel>" plus the description, so description "Offers" gives
			// "<path>>Carousel>Offers".
			var clickEvent = TorvarelEventType.BuildEvent(this, description, TorvarelActionTriggerType.LinearLayout, PageName.PathWithoutPrefix + ">Carousel>" + description);
			// Nothing is cached, so every call builds a new simple event and a new complex event.
			// The link travels under the key "link_name" next to the three copied fields.
			return TorvarelComplexEventType.BuildComplexEvent(this, new Dictionary<string, object>
			{
				{"eventName", clickEvent.EventName},
				{"actionTrigger", clickEvent.ActionTrigger},
				{"actionEventName", clickEvent.ActionEventName},
				{"link_name", link}
			});
		}

		public TorvarelViewTypeHome()
		{
			TrackYourItemEvent = TorvarelEventType.BuildEvent(this, "TrackYourItem", TorvarelActionTriggerType.LinearLayout);
			TrackYourCollectionEvent = TorvarelEventType.BuildEvent(this, "TrackYourCollection", TorvarelActionTriggerType.LinearLayout);
			SendAnItemEvent = TorvarelEventType.BuildEvent(this, "SendAnItem", TorvarelActionTriggerType.LinearLayout);
			BookARedeliveryEvent = TorvarelEventType.BuildEvent(this, "BookARedelivery", TorvarelActionTriggerType.LinearLayout);
			ServicesNearYouEvent = TorvarelEventType.BuildEvent(this, "ServicesNearYou", TorvarelActionTriggerType.LinearLayout);
			FindAPostcodeOrAddressEvent = TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAPostcodeOrAddress", TorvarelActionTriggerType.LinearLayout);
			MyPostageReceiptsEvent = TorvarelEventType.BuildEvent(this, "MyPostageReceipts", TorvarelActionTriggerType.LinearLayout);
			// HelpAndSupport is the only home event built without an explicit trigger, so it takes
			// whatever the two-argument BuildEvent overload uses.
			HelpAndSupportEvent = TorvarelEventType.BuildEvent(this, "HelpAndSupport");
		}
	}
}
