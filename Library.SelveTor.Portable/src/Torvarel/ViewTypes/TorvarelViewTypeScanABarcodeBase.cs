/*
 * Describes the pages of the barcode scanning area as view types that share one base. The base
 * fixes the application name for all of them and builds the data for video events, while each
 * subclass supplies its own step, tags and template and builds its fixed events once in its
 * constructor. Every subclass's tags start with "ScanABarcode", and many pages repeat another
 * page's whole tag list before adding their own. Only the video preview page builds events per
 * call, from the video's id and title.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Overrides only the application name and adds the video data helper; tags, step and template
    /// are left for each subclass to declare.
    /// </summary>
    public abstract class TorvarelViewTypeScanABarcodeBase : TorvarelViewType
    {
        /// <summary>
        /// None of the subclasses below overrides this, so every one of them reports the same
        /// application name and they differ only by step, tags and template.
        /// </summary>
        public override string PageApplicationName
        {
            get
            {
                return "ScanABarcode";
            }
        }

        /// <summary>
        /// Data of a video event. The first key carries the stage, so it also names the event.
        /// </summary>
        protected Dictionary<string, object> GetVideoNameData(string videoId, string videoTitle, string videoStage)
        {
            // The three keys can't clash, because only the first starts with "video_". A null
            // stage still gives the valid key "video_", since interpolating null yields an empty
            // string; null id or title values are stored as null. For the stage "milestone" the
            // result maps "video_milestone" to "milestone", "videoId" to the id and "videoName" to
            // the title.
            return new Dictionary<string, object>
            {
                { $"video_{videoStage}", videoStage },
                { "videoId", videoId },
                { "videoName", videoTitle }
            };
        }
    }

    /// <summary>
    /// Entry page of the area, with only the "ScanABarcode" tag and the ScanABarcodePage template.
    /// Its "ARSpecialStamps" event name is the same string as the step of the AR special stamps
    /// page below.
    /// </summary>
    public class TorvarelViewTypeScanABarcodeScanAndBuyStamps : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "ScanAndBuyStamps";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ScanABarcodePage;
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode" };
            }
        }

        public TorvarelEventType BuyStampsAndMore { get; }
        public TorvarelEventType BarcodedStampsEvent { get; }
        public TorvarelEventType ARSpecialStamps { get; }
        public TorvarelViewTypeScanABarcodeScanAndBuyStamps()
        {
            ARSpecialStamps = TorvarelEventType.BuildEvent(this, "ARSpecialStamps");
            BuyStampsAndMore = TorvarelEventType.BuildEvent(this, "BuyStampsAndMore");
            BarcodedStampsEvent = TorvarelEventType.BuildEvent(this, "BarcodedStamps");
        }
    }

    /// <summary>
    /// Uses the generic Options template rather than one of its own, so its step
    /// "ScanYourBarcodedStamp" and its second tag are what set it apart.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStamp : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "ScanYourBarcodedStamp";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.Options;
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp" };
            }
        }

        public TorvarelEventType ScanABarcodedStampEvent { get; }

        public TorvarelViewTypeScanYourBarcodedStamp()
        {
            ScanABarcodedStampEvent = TorvarelEventType.BuildEvent(this, "ScanABarcodedStamp");
        }
    }

    /// <summary>
    /// First of the two scan error pages: its step ends in "Error1" and its last tag is "Error1".
    /// It shares ScanYourBarcodedStampPage with the second error page, so only the step and tags
    /// separate them. It offers view-message and try-again events, where the other offers try-again
    /// and cancel.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampErrorNotAbleToReadStamp : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "ScanYourBarcodedStampError1";
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "Error1" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ScanYourBarcodedStampPage;
            }
        }

        public TorvarelEventType EventViewMessage { get; }
        public TorvarelEventType EventTryAgain { get; }

        public TorvarelViewTypeScanYourBarcodedStampErrorNotAbleToReadStamp()
        {
            EventViewMessage = TorvarelEventType.BuildEvent(this, "ViewMessage");
            EventTryAgain = TorvarelEventType.BuildEvent(this, "TryAgain");
        }
    }

    /// <summary>
    /// Second scan error page, numbered 2 in both its step and its last tag, with the same
    /// try-again and cancel event names as the add-video error page.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampError : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "ScanYourBarcodedStampError2";
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "Error2" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ScanYourBarcodedStampPage;
            }
        }

        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypeScanYourBarcodedStampError()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }

    /// <summary>
    /// The reported step is "DropOffYourLetterInPostbox", and the tags place it under
    /// "ShowMeHowItWorks", so neither carries the class name's wording. It repeats the
    /// "ScanABarcodedStamp" event name also used by the ScanYourBarcodedStamp page.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampOnboarding3 : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "DropOffYourLetterInPostbox";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.DropOffYourLetterInPostboxPage;
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "ShowMeHowItWorks", "DropOffYourLetterInPostbox" };
            }
        }

        public TorvarelEventType ScanABarcodedStampEvent { get; }

        public TorvarelViewTypeScanYourBarcodedStampOnboarding3()
        {
            ScanABarcodedStampEvent = TorvarelEventType.BuildEvent(this, "ScanABarcodedStamp");
        }
    }

    /// <summary>
    /// Page with sending and receiving events. Its three tags are the start of the tag lists of the
    /// data warning, add video, video preview, add video error and video message added pages.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampSendingOrReceivingMessage : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "SendingOrReceivingMessage";
            }
        }
        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "SendingOrReceivingMessage" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.SendingOrReceivingMessagePage;
            }
        }

        public TorvarelEventType EventIAmSending { get; }
        public TorvarelEventType EventIAmReceiving { get; }

        public TorvarelViewTypeScanYourBarcodedStampSendingOrReceivingMessage()
        {
            EventIAmSending = TorvarelEventType.BuildEvent(this, "IAmSending");
            EventIAmReceiving = TorvarelEventType.BuildEvent(this, "IAmReceiving");
        }
    }

    /// <summary>
    /// Its tags include "IAmReceiving", the same text as the receiving event name on the
    /// sending-or-receiving page. The add-video pages don't carry that tag.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampDataWarningPage : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "DataWarning";
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "SendingOrReceivingMessage", "IAmReceiving", "DataWarning" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.DataWarningPage;
            }
        }

        public TorvarelEventType PlayEvent { get; }
        public TorvarelEventType BackEvent { get; }

        public TorvarelViewTypeScanYourBarcodedStampDataWarningPage()
        {
            PlayEvent = TorvarelEventType.BuildEvent(this, "Play");
            BackEvent = TorvarelEventType.BuildEvent(this, "Back");
        }
    }

    /// <summary>
    /// First of the add-video pages: its four tags are extended by the preview, error and
    /// video-message-added pages. It offers a single add-video-to-stamp event.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampAddVideoMessage : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "AddVideoMessage";
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "SendingOrReceivingMessage", "AddVideoMessage" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.AddVideoMessagePage;
            }
        }

        public TorvarelEventType AddVideoToStampEvent { get; }

        public TorvarelViewTypeScanYourBarcodedStampAddVideoMessage()
        {
            AddVideoToStampEvent = TorvarelEventType.BuildEvent(this, "AddVideoToStamp");
        }
    }


    /// <summary>
    /// The only page in this area without fixed events. Its video events are made on demand by the
    /// methods below, because each one needs the video's id and title.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampVideoPreview : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "VideoPreview";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.VideoPreviewPage;
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "SendingOrReceivingMessage", "AddVideoMessage", "VideoPreview" };
            }
        }

        /// <summary>
        /// Each of the three video methods builds a complex event on every call from
        /// GetVideoNameData with a fixed stage. The start, complete and milestone events differ
        /// only in that stage key and value.
        /// </summary>
        public TorvarelComplexEventType VideoStartEvent(string videoId, string videoTitle)
        {
            return TorvarelComplexEventType.BuildComplexEvent(this, GetVideoNameData(videoId, videoTitle, "start"));
        }

        public TorvarelComplexEventType VideoCompleteEvent(string videoId, string videoTitle)
        {
            return TorvarelComplexEventType.BuildComplexEvent(this, GetVideoNameData(videoId, videoTitle, "complete"));
        }

        /// <summary>
        /// Takes no progress value, so every milestone event for the same video carries identical
        /// data; nothing here records which milestone was reached.
        /// </summary>
        public TorvarelComplexEventType VideoMilestoneEvent(string videoId, string videoTitle)
        {
            return TorvarelComplexEventType.BuildComplexEvent(this, GetVideoNameData(videoId, videoTitle, "milestone"));
        }
    }

    /// <summary>
    /// Reuses AddVideoMessagePage, the add-video page's template, so it is told apart from that
    /// page by its step "AddVideoMessageError" and its last tag "Error", not by template.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampAddVideoMessageError : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "AddVideoMessageError";
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "SendingOrReceivingMessage", "AddVideoMessage", "Error" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.AddVideoMessagePage;
            }
        }

        public TorvarelEventType TryAgainEvent { get; }
        public TorvarelEventType CancelEvent { get; }

        public TorvarelViewTypeScanYourBarcodedStampAddVideoMessageError()
        {
            TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
            CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
        }
    }

    /// <summary>
    /// Last of the add-video pages, with its own template and one event for changing the added
    /// video message. Its tags end in "VideoMessageAdded", the same string as its step.
    /// </summary>
    public class TorvarelViewTypeScanYourBarcodedStampVideoMessageAdded : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "VideoMessageAdded";
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ScanYourBarcodedStamp", "SendingOrReceivingMessage", "AddVideoMessage", "VideoMessageAdded" };
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.VideoMessageAddedPage;
            }
        }

        public TorvarelEventType EventChangeVideoMessage { get; }

        public TorvarelViewTypeScanYourBarcodedStampVideoMessageAdded()
        {
            EventChangeVideoMessage = TorvarelEventType.BuildEvent(this, "ChangeVideoMessage");
        }
    }

    /// <summary>
    /// Sits beside the stamp pages rather than under them: its tags are just "ScanABarcode" and
    /// "ARSpecialStamps". It uses the generic Results template and has one tap-to-begin event.
    /// </summary>
    public class TorvarelViewTypeArSpecialStamps : TorvarelViewTypeScanABarcodeBase
    {
        public override string PageApplicationStep
        {
            get
            {
                return "ARSpecialStamps";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.Results;
            }
        }

        public override string[] Tags
        {
            get
            {
                return new string[] { "ScanABarcode", "ARSpecialStamps" };
            }
        }

        public TorvarelEventType TapToBegin { get; }

        public TorvarelViewTypeArSpecialStamps()
        {
            TapToBegin = TorvarelEventType.BuildEvent(this, "TapToBegin");
        }
    }
}
