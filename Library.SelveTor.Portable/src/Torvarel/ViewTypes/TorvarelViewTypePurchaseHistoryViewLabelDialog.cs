/*
 * Describes the view-label dialog of the "PurchaseHistory" application, with close and share
 * events built once in the constructor and carousel swipe events built per call. The close and
 * share event names end in "_ViewLabel", which keeps them apart from the otherwise matching events
 * of the QR code dialog.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryViewLabelDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "ViewLabel" };
            }
        }

        public override string PageApplicationName
        {
            get
            {
                return "PurchaseHistory";
            }
        }

        public override string PageApplicationStep
        {
            get
            {
                return "ViewLabel";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ViewLabelPage;
            }
        }

        public TorvarelEventType CloseEvent { get; }
        public TorvarelEventType ShareEvent { get; }

        public TorvarelViewTypePurchaseHistoryViewLabelDialog()
        {
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close_ViewLabel");
            ShareEvent = TorvarelEventType.BuildEvent(this, "Share_ViewLabel");
        }

        /// <summary>
        /// Uses the TorvarelEventType constructor directly, with a description text, instead of
        /// BuildEvent. The action name takes a 1-based position: index 0 gives the Swipe trigger's
        /// string form followed by "_carousel_1_ViewLabel". The last argument appends
        /// "&gt;ViewLabel" to PageName.PathWithPrefix. There is no range check, so index -1 gives
        /// position 0.
        /// </summary>
        public TorvarelEventType CarouselSwipeEvent(int index)
        {
            return new TorvarelEventType(this, "On Swipe of the \"View label\" carousel", $"{TorvarelActionTriggerType.Swipe}_carousel_{index + 1}_ViewLabel", PageName.PathWithPrefix + ">ViewLabel");
        }
    }
}
