/*
 * Describes the order-summary screen, an Options page. Besides ConfirmYourOrder it builds eight
 * ReturnTo events and one CancelUnpaidCollection event, each once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    #region TorvarelViewTypeSendAnItemOrderSummary

    public class TorvarelViewTypeSendAnItemOrderSummary : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "OrderSummary";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
        /// <summary>
        /// Product data is on, so the base GetViewData adds product fields and the
        /// transactionProduct JSON read from SendAnItemProgressModel.Instance. Transaction data
        /// stays off.
        /// </summary>
        public override bool IncludeProductData => true;

        public TorvarelEventType ConfirmYourOrderEvent { get; }
        public TorvarelEventType ReturnToItemDetailsEvent { get; }
        public TorvarelEventType ReturnToArrangeCollectionDetailsEvent { get; }
        /// <summary>
        /// The property is spelled CancelunpaidCollectionEvent, but it is built with the event name
        /// "CancelUnpaidCollection". Code refers to the property spelling, while BuildEvent gets
        /// the other one.
        /// </summary>
        public TorvarelEventType CancelunpaidCollectionEvent { get; }
        public TorvarelEventType ReturnToWhatSizeIsYourItemEvent { get; }
        public TorvarelEventType ReturnToParcelOptionsEvent { get; }
        public TorvarelEventType ReturnToWhenShouldItArriveEvent { get; }
        public TorvarelEventType ReturnToRecipientsDetailsEvent { get; }
        public TorvarelEventType ReturnToSendersDetailsEvent { get; }
        public TorvarelEventType ReturnToEnterBillingDetailsEvent { get; }

        public TorvarelViewTypeSendAnItemOrderSummary() : base()
        {
            // Only ConfirmYourOrder takes BuildEvent's default trigger; the nine others pass
            // LinearLayout.
            this.ConfirmYourOrderEvent = TorvarelEventType.BuildEvent(this, "ConfirmYourOrder");
            this.ReturnToItemDetailsEvent = TorvarelEventType.BuildEvent(this, "ReturnToItemDetails",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToArrangeCollectionDetailsEvent = TorvarelEventType.BuildEvent(this, "ReturnToArrangeCollectionDetails",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToWhatSizeIsYourItemEvent = TorvarelEventType.BuildEvent(this, "ReturnToWhatSizeIsYourItem",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToParcelOptionsEvent = TorvarelEventType.BuildEvent(this, "ReturnToParcelOptions",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToWhenShouldItArriveEvent = TorvarelEventType.BuildEvent(this, "ReturnToWhenShouldItArrive",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToRecipientsDetailsEvent = TorvarelEventType.BuildEvent(this, "ReturnToRecipientsDetails",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToSendersDetailsEvent = TorvarelEventType.BuildEvent(this, "ReturnToSendersDetails",
                TorvarelActionTriggerType.LinearLayout);
            this.ReturnToEnterBillingDetailsEvent = TorvarelEventType.BuildEvent(this, "ReturnToEnterBillingDetails",
                TorvarelActionTriggerType.LinearLayout);
            // CancelUnpaidCollection is built last, although its property is declared fourth. The
            // properties are get-only and set only here, so every one of them is assigned before
            // the constructor returns.
            this.CancelunpaidCollectionEvent = TorvarelEventType.BuildEvent(this, "CancelUnpaidCollection",
                TorvarelActionTriggerType.LinearLayout);
        }
    }

    #endregion TorvarelViewTypeSendAnItemOrderSummary
}
