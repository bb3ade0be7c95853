/*
 * Describes the order-confirmation screen, the only send-an-item screen here that turns on both
 * IncludeProductData and IncludeTransactionData. Its view data therefore carries the product
 * fields, the transactionProduct JSON, and the transaction ID, total, tax and fixed payment
 * fields. It builds five events in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemOrderConfirmation

    public class TorvarelViewTypeSendAnItemOrderConfirmation : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "OrderConfirmation";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;
        public override bool IncludeTransactionData => true;

        public TorvarelEventType PrintYourLabelEvent { get; }
        public TorvarelEventType SaveQrCodeEvent { get; }
        public TorvarelEventType FindNearestDropOffEvent { get; }
        public TorvarelEventType ArrangeCollectionEvent { get; }
        public TorvarelEventType ViewCollectionEvent { get; }

        public TorvarelViewTypeSendAnItemOrderConfirmation() : base()
        {
            // Two event names differ from their property names: PrintYourLabelEvent is built as
            // "ViewYourLabel" and SaveQrCodeEvent as "GetYourQRCode". BuildEvent receives the
            // strings.
            this.PrintYourLabelEvent = TorvarelEventType.BuildEvent(this, "ViewYourLabel");
            this.SaveQrCodeEvent = TorvarelEventType.BuildEvent(this, "GetYourQRCode");
            this.FindNearestDropOffEvent = TorvarelEventType.BuildEvent(this, "FindNearestDropOff");
            this.ArrangeCollectionEvent = TorvarelEventType.BuildEvent(this, "ArrangeCollection");
            this.ViewCollectionEvent = TorvarelEventType.BuildEvent(this, "ViewCollection");
        }
    }

    #endregion TorvarelViewTypeSendAnItemOrderConfirmation
}
