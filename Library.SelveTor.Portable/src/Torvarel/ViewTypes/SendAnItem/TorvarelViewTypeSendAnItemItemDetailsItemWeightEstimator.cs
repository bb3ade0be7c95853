/*
 * Describes the weight-estimator screen, an Information page with no events and no product data.
 * Its custom steps nest it as ItemDetails then ItemWeightEstimator under the "SendAnItem" name.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemItemDetailsItemWeightEstimator

    public class TorvarelViewTypeSendAnItemItemDetailsItemWeightEstimator : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "ItemDetailsWeightEstimator";
        public override string[] PageNameCustomSteps => new[] { "ItemDetails", "ItemWeightEstimator" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
    }

    #endregion TorvarelViewTypeSendAnItemItemDetailsItemWeightEstimator
}
