/*
 * Describes the TrackAnItem pages: a search page, four result variants and the recently tracked
 * items list, all named "TrackAnItem" by the base. Constructors build the search and result page
 * events once, some with an explicit trigger type and some with BuildEvent's default; the three
 * list events are methods instead. Only the delivery options result page turns on
 * IncludeProductData, so only its view data gets the conversionProduct entry.
 */
using Library.SelveTor.Portable.Torvarel.Extensions;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
	public class TorvarelViewTypeTrackAnItem : TorvarelViewTypeTrackAnItemBase
	{
		// Base routes
		public override string PageApplicationStep => "Search";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

		// Events
		public TorvarelEventType CameraEvent { get; }
		public TorvarelEventType TrackYourDeliveryEvent { get; }
		public TorvarelEventType BarcodeScannerEvent { get; }
		public TorvarelEventType TrackAnItemEvent { get; }

		/// <summary>
		/// The recently tracked list events are built on each call, as the list refreshes, loads
		/// more or reaches its end.
		/// </summary>
		public TorvarelEventType RefreshRecentlyTrackedItemsEvent() => TorvarelEventType.BuildEvent(this, "RefreshRecentlyTrackedItems", TorvarelActionTriggerType.Swipe);
		/// <summary>
		/// Refresh passes Swipe and FullItemsLoaded passes Info, while LoadMore gives no trigger
		/// type and so gets BuildEvent's default.
		/// </summary>
		public TorvarelEventType LoadMoreTrackedItemsEvent() => TorvarelEventType.BuildEvent(this, "LoadMoreTrackedItems");
		public TorvarelEventType FullItemsLoadedEvent() => TorvarelEventType.BuildEvent(this, "FullItemsLoaded", TorvarelActionTriggerType.Info);

		// Constructor
		public TorvarelViewTypeTrackAnItem()
		{
			// Camera, BarcodeScanner and TrackAnItem are marked Button; TrackYourDelivery gets the
			// default trigger type.
			CameraEvent = TorvarelEventType.BuildEvent(this, "Camera", TorvarelActionTriggerType.Button);
			TrackYourDeliveryEvent = TorvarelEventType.BuildEvent(this, "TrackYourDelivery");
			BarcodeScannerEvent = TorvarelEventType.BuildEvent(this, "BarcodeScanner", TorvarelActionTriggerType.Button);
			TrackAnItemEvent = TorvarelEventType.BuildEvent(this, "TrackAnItem", TorvarelActionTriggerType.Button);
		}
	}

	public class TorvarelViewTypeTrackAnItemResult : TorvarelViewTypeTrackAnItemBase
	{
		// Base routes
		public override string PageApplicationStep => "Result";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;

		// Events
		public TorvarelEventType ShowOnMapEvent { get;  }
		public TorvarelEventType ViewLiveTrackingEvent { get; }

		public TorvarelViewTypeTrackAnItemResult()
		{
			// Both result page events use the Button trigger and are built once per instance.
			ShowOnMapEvent = TorvarelEventType.BuildEvent(this, "ShowOnMap", TorvarelActionTriggerType.Button);
			ViewLiveTrackingEvent = TorvarelEventType.BuildEvent(this, "ViewLiveTracking", TorvarelActionTriggerType.Button);
		}
	}

	/// <summary>
	/// The safe place and signature variants differ from Result only in their step string, and
	/// neither has any events.
	/// </summary>
	public class TorvarelViewTypeTrackAnItemResultWithSafePlace : TorvarelViewTypeTrackAnItemBase
	{
		// Base routes
		public override string PageApplicationStep => "ResultWithSafePlace";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
	}

	public class TorvarelViewTypeTrackAnItemResultWithSignature : TorvarelViewTypeTrackAnItemBase
	{
		// Base routes
		public override string PageApplicationStep => "ResultWithSignature";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
	}

	public class TorvarelViewTypeTrackAnItemResultWithDeliveryOptions : TorvarelViewTypeTrackAnItemBase
	{
		// Base routes
		public override string PageApplicationStep => "ResultWithDeliveryOptions";
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;

		/// <summary>
		/// Makes the base GetViewData add the conversionProduct JSON for this page; the other
		/// result variants keep the default of false.
		/// </summary>
		public override bool IncludeProductData => true;
	}

	public class TorvarelViewTypeTrackAnItemRecentlyTrackedItems : TorvarelViewTypeTrackAnItemBase
	{
		// Base routes
		public override string PageApplicationStep => "RecentlyTrackedItems";
		/// <summary>
		/// Uses the History template, as the send-an-item history page does.
		/// </summary>
		public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.History;
	}
}
