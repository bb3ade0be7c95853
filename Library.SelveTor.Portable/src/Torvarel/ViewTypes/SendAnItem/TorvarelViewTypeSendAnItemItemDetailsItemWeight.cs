/*
 * Describes the item-weight screen of the item details: an Options page with step
 * "ItemDetailsWeight" and custom step "ItemDetails". It builds six events in the constructor and
 * leaves product data off.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemItemDetailsItemWeight

    public class TorvarelViewTypeSendAnItemItemDetailsItemWeight : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "ItemDetailsWeight";
        public override string[] PageNameCustomSteps => new[] { "ItemDetails" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        /// <summary>
        /// The ItemWeightEstimator event name matches the second custom step of the estimator
        /// screen, TorvarelViewTypeSendAnItemItemDetailsItemWeightEstimator.
        /// </summary>
        public TorvarelEventType ItemWeightEstimatorEvent { get; }
        public TorvarelEventType WhatIsTheSizeOfYourItemEvent { get; }
        public TorvarelEventType CheckSendingRestrictionsEvent { get; }
        public TorvarelEventType ItemSizesEvent { get; }
        public TorvarelEventType RestrictedGoodsEvent { get; }
        public TorvarelEventType ProhibitedGoodsEvent { get; }

        public TorvarelViewTypeSendAnItemItemDetailsItemWeight() : base()
        {
            // Four events pass the LinearLayout trigger: ItemWeightEstimator, ItemSizes,
            // RestrictedGoods and ProhibitedGoods. WhatIsTheSizeOfYourItem and
            // CheckSendingRestrictions pass none and take BuildEvent's default.
            this.ItemWeightEstimatorEvent = TorvarelEventType.BuildEvent(this, "ItemWeightEstimator",
                TorvarelActionTriggerType.LinearLayout);
            this.WhatIsTheSizeOfYourItemEvent = TorvarelEventType.BuildEvent(this, "WhatIsTheSizeOfYourItem");
            this.CheckSendingRestrictionsEvent = TorvarelEventType.BuildEvent(this, "CheckSendingRestrictions");
            this.ItemSizesEvent = TorvarelEventType.BuildEvent(this, "ItemSizes",
                TorvarelActionTriggerType.LinearLayout);
            this.RestrictedGoodsEvent = TorvarelEventType.BuildEvent(this, "RestrictedGoods",
                TorvarelActionTriggerType.LinearLayout);
            this.ProhibitedGoodsEvent = TorvarelEventType.BuildEvent(this, "ProhibitedGoods",
                TorvarelActionTriggerType.LinearLayout);
        }
    }

    #endregion TorvarelViewTypeSendAnItemItemDetailsItemWeight
}
