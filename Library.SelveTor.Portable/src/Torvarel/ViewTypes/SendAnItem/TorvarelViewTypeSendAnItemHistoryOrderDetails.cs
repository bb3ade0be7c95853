/*
 * Describes the order details opened from send-an-item history, an information page whose four
 * events are built once when the view is constructed.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    /// <summary>
    /// Order details from the send-an-item history; it derives from TorvarelViewType, so it sets
    /// "SendAnItem" as its name itself.
    /// </summary>
    public class TorvarelViewTypeSendAnItemHistoryOrderDetails : TorvarelViewType
    {
        public override string PageApplicationName => "SendAnItem";

        /// <summary>
        /// The second tag is "History" rather than "Collection", which separates this view from the
        /// collection flow.
        /// </summary>
        public override string[] Tags => new[]
        {
            "SendAnItem",
            "History",
            "OrderDetails"
        };

        public override string PageApplicationStep => "HistoryOrderDetails";

        public override TorvarelTemplateType PageTemplate =>
            TorvarelTemplateType.Information;

        public TorvarelEventType ViewYourLabelEvent { get; }

        public TorvarelEventType ViewQrCodeEvent { get; }

        public TorvarelEventType ProofOfPostageEvent { get; }

        public TorvarelEventType FindNearestDropOffEvent { get; }

        public TorvarelViewTypeSendAnItemHistoryOrderDetails()
        {
            ViewYourLabelEvent = TorvarelEventType.BuildEvent(this, "ViewYourLabel");
            // The event name is "ViewQRCode" in capitals, while the property is ViewQrCodeEvent,
            // so code matching on the name must use the string here.
            ViewQrCodeEvent = TorvarelEventType.BuildEvent(this, "ViewQRCode");
            ProofOfPostageEvent = TorvarelEventType.BuildEvent(this, "ProofOfPostage");
            FindNearestDropOffEvent = TorvarelEventType.BuildEvent(this, "FindNearestDropOff");
        }
    }
}
