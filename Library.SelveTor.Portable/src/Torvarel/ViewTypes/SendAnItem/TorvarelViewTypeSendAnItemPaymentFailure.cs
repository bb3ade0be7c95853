/*
 * Describes the payment-failure screen: step "PaymentFailed", custom step "PaymentFailure",
 * Information template and product data on. Its one event, TryAgain, uses the same event name as
 * the payment-cancelled screen's but is built against this page.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemPaymentFailure

    public class TorvarelViewTypeSendAnItemPaymentFailure : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "PaymentFailed";
        public override string[] PageNameCustomSteps => new[] { "PaymentFailure" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;

        public TorvarelEventType TryAgainEvent { get; }

        public TorvarelViewTypeSendAnItemPaymentFailure() : base()
        {
            this.TryAgainEvent = TorvarelEventType.BuildEvent(this, "TryAgain");
        }
    }

    #endregion TorvarelViewTypeSendAnItemPaymentFailure
}
