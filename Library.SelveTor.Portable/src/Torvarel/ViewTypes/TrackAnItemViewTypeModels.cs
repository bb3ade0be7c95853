using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Track an item Button Swipe for the <see cref="TorvarelTemplateType.Results"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackAnItemButtonSwipe : TorvarelViewTypeTrackAnItemBase
    {
        public override string PageApplicationStep => "TrackingItem";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
        /// <summary>
        /// The Results template is shared with the POD result view. The step and the tags separate
        /// them.
        /// </summary>
        public override string[] Tags => new[] { "TrackAnItem", "TrackingItem" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTrackAnItemButtonSwipe"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTrackAnItemButtonSwipe() : base()
        {
            OpenEvent = TorvarelEventType.BuildEvent(this, "Open", null, null);
            DeleteEvent = TorvarelEventType.BuildEvent(this, "Delete", null, null);
        }

        public TorvarelEventType OpenEvent { get; }
        public TorvarelEventType DeleteEvent { get; }
    }

    /// <summary>
    /// Track an item Result POD for the <see cref="TorvarelTemplateType.Results"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackAnItemResultPOD : TorvarelViewTypeTrackAnItemBase
    {
        public override string PageApplicationStep => "Result";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
        /// <summary>
        /// "ProofOfDelivery" appears only in the tags. The step stays the general "Result".
        /// </summary>
        public override string[] Tags => new[] { "TrackAnItem", "Result", "ProofOfDelivery" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTrackAnItemResultPOD"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTrackAnItemResultPOD() : base()
        {
            ChangeDeliveryOptionEvent = TorvarelEventType.BuildEvent(this, "ChangeDeliveryOption", null, null);
            // Only ReadyForDelivery is an Info action on this screen.
            ReadyForDeliveryEvent = TorvarelEventType.BuildEvent(this, "ReadyForDelivery", TorvarelActionTriggerType.Info, null);
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close", null, null);
            SignatureShareEvent = TorvarelEventType.BuildEvent(this, "SignatureShare", null, null);
            DeliveryPhotoShareEvent = TorvarelEventType.BuildEvent(this, "DeliveryPhotoShare", null, null);
        }

        public TorvarelEventType ChangeDeliveryOptionEvent { get; }
        public TorvarelEventType ReadyForDeliveryEvent { get; }
        public TorvarelEventType CloseEvent { get; }
        public TorvarelEventType SignatureShareEvent { get; }
        public TorvarelEventType DeliveryPhotoShareEvent { get; }
    }

    /// <summary>
    /// Track an item error dialog for the <see cref="TorvarelTemplateType.Options"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackAnItemError : TorvarelViewTypeTrackAnItemBase
    {
        public override string PageApplicationStep => "SearchError";
        /// <summary>
        /// This error dialog uses the Options template, not an error template.
        /// </summary>
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
        public override string[] Tags => new[] { "TrackAnItem", "SearchError" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTrackAnItemError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTrackAnItemError() : base()
        {
            OKEvent = TorvarelEventType.BuildEvent(this, "OK", null, null);
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain", null, null);
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel", null, null);
        }

        public TorvarelEventType OKEvent { get; }
        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }
    }

    /// <summary>
    /// Track an item OCR Scan for the <see cref="TorvarelTemplateType.OCRInfoPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackAnItemOCRInfo : TorvarelViewTypeTrackAnItemBase
    {
        public override string PageApplicationStep => "OCRInfo";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OCRInfoPage;
        public override string[] Tags => new[] { "TrackAnItem", "Search", "Camera", "OCRInfo" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTrackAnItemOCRInfo"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTrackAnItemOCRInfo() : base()
        {
            TapToBeginEvent = TorvarelEventType.BuildEvent(this, "TapToBegin", null, null);
        }

        public TorvarelEventType TapToBeginEvent { get; }

    }

    /// <summary>
    /// Track an item OCR Scan for the <see cref="TorvarelTemplateType.OCRScanPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackAnItemOCRScan : TorvarelViewTypeTrackAnItemBase
    {
        public override string PageApplicationStep => "OCRScan";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OCRScanPage;
        public override string[] Tags => new[] { "TrackAnItem", "Search", "Camera", "OCRScan" };

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTrackAnItemOCRScan"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTrackAnItemOCRScan() : base()
        {
            // Tracked with the generic label "Info" and the Info trigger type.
            InfoOCRScanEvent = TorvarelEventType.BuildEvent(this, "Info", TorvarelActionTriggerType.Info, null);
        }

        public TorvarelEventType InfoOCRScanEvent { get; }
    }

    /// <summary>
    /// Track an item OCR Scan Error for the <see cref="TorvarelTemplateType.OCRScanPage"/> Torvarel View.
    /// </summary>
    public class TorvarelViewTypeTrackAnItemOCRScanError : TorvarelViewTypeTrackAnItemBase
    {
        public override string PageApplicationStep => "OCRScanError";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OCRScanPage;
        public override string[] Tags => new[] { "TrackAnItem", "Search", "Camera", "OCRScanError" };
        public NetworkError ErrorInvalidScan
            => NetworkError.BuildErrorForSpecificView(this, PageApplicationName, 18, StringResource.please_make_sure_your_full_tracking_number_is_visible, TorvarelErrorTypeCategory.ScanningError, null, null);

        /// <summary>
        /// Initialize the <see cref="TorvarelViewTypeTrackAnItemOCRScanError"/>.
        /// <para>Initializes all the description for the <see cref="Stateless.StateMachine{TState,TTrigger}"/> methods.</para>
        /// </summary>
        public TorvarelViewTypeTrackAnItemOCRScanError() : base()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain", null, null);
            // nameof produces "CancelEvent", so this label differs from the "Cancel" label used on
            // other screens.
            CancelEvent = TorvarelEventType.BuildEvent(this, nameof(CancelEvent), null, null);
        }

        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }

    }
}
