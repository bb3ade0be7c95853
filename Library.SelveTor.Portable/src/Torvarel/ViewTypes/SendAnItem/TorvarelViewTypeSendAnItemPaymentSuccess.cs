/*
 * Describes the payment-success screen, an Information page with product data on but transaction
 * data off. Transaction fields therefore appear only on the order-confirmation screen. It builds
 * one Proceed event.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemPaymentSuccess

    public class TorvarelViewTypeSendAnItemPaymentSuccess : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "PaymentSuccess";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        public TorvarelEventType ProceedEvent { get; }

        public TorvarelViewTypeSendAnItemPaymentSuccess() : base()
        {
            this.ProceedEvent = TorvarelEventType.BuildEvent(this, "Proceed");
        }
    }

    #endregion TorvarelViewTypeSendAnItemPaymentSuccess
}
