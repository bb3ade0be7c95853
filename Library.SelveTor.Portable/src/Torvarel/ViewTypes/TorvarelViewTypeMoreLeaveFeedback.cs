/*
 * Describes the leave-feedback options screen as a TorvarelViewType: a fixed page name, step,
 * template and tags, plus three TorvarelEventType values that the constructor builds once, each
 * from this view and its own event name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeMoreLeaveFeedback:TorvarelViewType
    {
        public TorvarelEventType DeliveryFeedbackEvent { get;  }

        public TorvarelEventType TrackAnItemFeedbackEvent { get;  }

        public TorvarelEventType BarcodedStampsFeedbackEvent { get;  }

        public TorvarelViewTypeMoreLeaveFeedback()
        {
            DeliveryFeedbackEvent = TorvarelEventType.BuildEvent(this, "DeliveryFeedback");
            TrackAnItemFeedbackEvent = TorvarelEventType.BuildEvent(this, "TrackAnItemFeedback");
            BarcodedStampsFeedbackEvent = TorvarelEventType.BuildEvent(this, "BarcodedStampsFeedback");
        }

        public override string PageApplicationName => "Feedback";
        public override string PageApplicationStep => "LeaveFeedback";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
        /// <summary>
        /// Tags builds a new array on every read, so a caller that changes the returned array does
        /// not affect later reads.
        /// </summary>
        public override string[] Tags => new []{"Feedback", "LeaveFeedback"};
    }
}
