/*
 * Describes the payment-cancelled screen, an Information page with product data on and a single
 * TryAgain event. It sets no custom steps, whereas the payment-failure screen sets
 * "PaymentFailure".
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemPaymentCancelled

    public class TorvarelViewTypeSendAnItemPaymentCancelled : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "PaymentCancelled";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        public TorvarelEventType TryAgainEvent { get; }

        public TorvarelViewTypeSendAnItemPaymentCancelled() : base()
        {
            this.TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
        }
    }

    #endregion TorvarelViewTypeSendAnItemPaymentCancelled
}
