/*
 * Describes the view-QR-code dialog of the "PurchaseHistory" application, which mirrors the
 * view-label dialog: close and share events are built once in the constructor and carousel swipe
 * events are built per call. Every event name here ends in "_ViewQRCode", which keeps it apart
 * from the label dialog.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistoryViewQrCodeDialog : TorvarelViewType
    {
        public override string[] Tags
        {
            get
            {
                return new string[] { "Account", "PurchaseHistory", "ViewQRCode" };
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
                return "ViewQRCode";
            }
        }

        public override TorvarelTemplateType PageTemplate
        {
            get
            {
                return TorvarelTemplateType.ViewQrCodePage;
            }
        }

        public TorvarelEventType CloseEvent { get; }
        public TorvarelEventType ShareEvent { get; }

        public TorvarelViewTypePurchaseHistoryViewQrCodeDialog()
        {
            CloseEvent = TorvarelEventType.BuildEvent(this, "Close_ViewQRCode");
            ShareEvent = TorvarelEventType.BuildEvent(this, "Share_ViewQRCode");
        }

        /// <summary>
        /// Builds a new event on each call through the constructor. The position is index + 1, so
        /// index 2 gives the Swipe trigger's string form followed by "_carousel_3_ViewQRCode". The
        /// page path is PageName.PathWithPrefix with "&gt;ViewQRCode" appended. Negative indexes
        /// are passed through unchecked.
        /// </summary>
        public TorvarelEventType CarouselSwipeEvent(int index)
        {
            return new TorvarelEventType(this, "On Swipe of the \"View QR code\" carousel", $"{TorvarelActionTriggerType.Swipe}_carousel_{index + 1}_ViewQRCode", PageName.PathWithPrefix + ">ViewQRCode");
        }
    }
}
