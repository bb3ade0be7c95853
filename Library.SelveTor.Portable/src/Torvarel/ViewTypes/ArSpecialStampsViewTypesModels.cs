using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Stateless;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Data Usage for the <see cref="TorvarelTemplateType.DataUsagePage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeArSpecialStampsDataUsage : TorvarelViewTypeScanABarcodeBase
    {
        /// <summary>
        /// Sent as the page step for this screen. The scan screens below report their own steps, so
        /// they stay apart in analytics.
        /// </summary>
        public override string PageApplicationStep => "DataUsage";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.DataUsagePage;
        /// <summary>
        /// The getter builds a new array on every read. A caller that changes the returned array
        /// does not affect later reads.
        /// </summary>
        public override string[] Tags => new[] { "ScanABarcode", "ARSpecialStamps", "DataUsage" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeArSpecialStampsDataUsage"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeArSpecialStampsDataUsage() : base()
        {
            // Events are built once, in the constructor, after the base constructor has run, so
            // the values they take from this view are already set. Passing null for the trigger
            // type and the last argument leaves them unset. The Info events elsewhere set the
            // trigger type.
            ContinueEvent = TorvarelEventType.BuildEvent(this, "Continue", null, null);
            BackEvent = TorvarelEventType.BuildEvent(this, "Back", null, null);
        }

        public TorvarelEventType ContinueEvent { get; }
        public TorvarelEventType BackEvent { get; }
    }
    /// <summary>
    /// AR Special Stamps Scanner for the <see cref="TorvarelTemplateType.ArSpecialStampsPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeScanArSpecialStamps : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep => "ScanARSpecialStamps";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.ArSpecialStampsPage;
        public override string[] Tags => new[] { "ScanABarcode", "ARSpecialStamps", "Scan" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeScanArSpecialStamps"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeScanArSpecialStamps() : base()
        {
            // Uses the Info trigger type, unlike the plain button events, so this tap is reported
            // as an info action.
            InfoArSpecialStampsEvent = TorvarelEventType.BuildEvent(this, "ARSpecialStamps", TorvarelActionTriggerType.Info, null);
        }

        public TorvarelEventType InfoArSpecialStampsEvent { get; }

        /// <summary>
        /// Cannot Find Your Special AR Stamp state for the <see cref="TorvarelTemplateType.ArSpecialStampsPage"/> Torvarel View.
        /// <para>User has been scanning for 6 seconds without any results found.</para>
        /// </summary>
        public TorvarelLinkEventType CannotFindEvent()
        {
            // The label and the link id are passed as given. The id names the 6 second timeout.
            return TorvarelLinkEventType.BuildLinkEvent(this, "Hold Your Device 6 Inches Away", "no_stamp_detected_6_seconds");
        }
        /// <summary>
        /// Hold Your Device 6 Inches Away state for the <see cref="TorvarelTemplateType.ArSpecialStampsPage"/> Torvarel View.
        /// <para>User has been scanning for 12 seconds without any results found.</para>
        /// </summary>
        public TorvarelLinkEventType HoldYourDeviceEvent()
        {
            // The id names the 12 second timeout. Keep it distinct from the 6 second id so the two
            // timeouts can be told apart in reports.
            return TorvarelLinkEventType.BuildLinkEvent(this, "Cannot Find Your Special AR Stamp", "no_stamp_detected_12_seconds");
        }
    }
    /// <summary>
    /// Initialized Video Message for the <see cref="TorvarelTemplateType.VideoMessagePage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeArSpecialStampsVideoMessage : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep => "VideoMessage";
        public override string[] Tags => new[] { "ScanABarcode", "ARSpecialStamps", "Scan", "VideoMessage" };
        /// <summary>
        /// This screen, its error screen and its complete screen share the VideoMessagePage
        /// template. Only the step and the tags tell them apart.
        /// </summary>
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VideoMessagePage;

        /// <summary>
        /// Video Start state for the <see cref="TorvarelTemplateType.VideoMessagePage"/> Torvarel View.
        /// <para> Video playback has started and 0% video progress has been reached.</para>
        /// </summary>
        public TorvarelComplexEventType VideoStartEvent(string videoId, string videoTitle) => TorvarelComplexEventType.BuildComplexEvent(this, GetVideoNameData(videoId, videoTitle, "start"));
        /// <summary>
        /// Video Complete state for the <see cref="TorvarelTemplateType.VideoMessagePage"/> Torvarel View.
        /// <para>Video playback, including looping has ended and 100% video progress has been reached.</para>
        /// </summary>
        public TorvarelComplexEventType VideoCompleteEvent(string videoId, string videoTitle) => TorvarelComplexEventType.BuildComplexEvent(this, GetVideoNameData(videoId, videoTitle, "complete"));
        /// <summary>
        /// Video Milestone state for the <see cref="TorvarelTemplateType.VideoMessagePage"/> Torvarel View.
        /// <para>75% video progress has been reached.</para>
        /// </summary>
        public TorvarelComplexEventType VideoMilestoneEvent(string videoId, string videoTitle) => TorvarelComplexEventType.BuildComplexEvent(this, GetVideoNameData(videoId, videoTitle, "milestone"));
    }
    /// <summary>
    /// Initialized Video Message Error for the <see cref="TorvarelTemplateType.VideoMessagePage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeArSpecialStampsVideoMessageError : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep => "VideoMessageError";
        /// <summary>
        /// Adds "Error" to the video message tags, so error views can be filtered without relying
        /// on the step.
        /// </summary>
        public override string[] Tags => new[] { "ScanABarcode", "ARSpecialStamps", "Scan", "VideoMessage", "Error" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VideoMessagePage;

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeArSpecialStampsVideoMessageError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeArSpecialStampsVideoMessageError() : base()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain", null, null);
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel", null, null);
        }

        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }
    }
    /// <summary>
    /// Video Complete for the <see cref="TorvarelTemplateType.VideoMessagePage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeArSpecialStampsVideoComplete : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep => "VideoComplete";
        public override string[] Tags => new[] { "ScanABarcode", "ARSpecialStamps", "Scan", "VideoComplete" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.VideoMessagePage;

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeArSpecialStampsVideoComplete"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeArSpecialStampsVideoComplete() : base()
        {
            TryAnotherStampEvent = TorvarelEventType.BuildEvent(this, "TryAnotherStamp", null, null);
            BrowseTransformersStampsAndCollectiblesEvent = TorvarelEventType.BuildEvent(this, "BrowseTransformersStampsAndCollectibles", null, null);
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close", null, null);
        }

        public TorvarelEventType TryAnotherStampEvent { get; }
        public TorvarelEventType BrowseTransformersStampsAndCollectiblesEvent { get; }
        public TorvarelEventType CloseEvent { get; }
    }
}
