/*
 * Describes the payment-details screen: an Information page with step "PaymentDetails" and custom
 * step "Payment". Product data is on and it has no events of its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemPayment

    public class TorvarelViewTypeSendAnItemPayment : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "PaymentDetails";
        public override string[] PageNameCustomSteps => new[] { "Payment" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
        public override bool IncludeProductData => true;
    }

    #endregion TorvarelViewTypeSendAnItemPayment

}
