/*
 * Describes the item-size screen, an Options page with step "ItemDetailsSize" and custom step
 * "WhatSizeIsYourItem"; product data is off. Its two events, ChooseOptions and ParcelSizer, are
 * built in the constructor with BuildEvent's default trigger and kept for the instance's lifetime.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemWhatSizeIsYourItem

    public class TorvarelViewTypeSendAnItemWhatSizeIsYourItem : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "ItemDetailsSize";
        public override string[] PageNameCustomSteps => new[] { "WhatSizeIsYourItem" };
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType ChooseOptionsEvent { get; }
        public TorvarelEventType ParcelSizerEvent { get; }

        public TorvarelViewTypeSendAnItemWhatSizeIsYourItem() : base()
        {
            this.ChooseOptionsEvent = TorvarelEventType.BuildEvent(this, "ChooseOptions");
            this.ParcelSizerEvent = TorvarelEventType.BuildEvent(this, "ParcelSizer");
        }
    }

    #endregion TorvarelViewTypeSendAnItemWhatSizeIsYourItem

}
