/*
 * Describes the purchase history list screen and the order detail screens. An abstract base builds
 * eleven shared call-to-action events in its constructor, and each screen adds its own events on
 * top. Because base constructors run first, those eleven events exist before any subclass
 * constructor body runs. The two cancelled-order screens derive from the order details screen, so
 * they carry its AddToCalendar and RequestRefund events as well as the shared ones, and differ
 * only in tags, step and template.
 */
using Library.SelveTor.Portable.Models;

namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypePurchaseHistory : TorvarelViewTypePurchaseHistoryCommonCtaEvents
    {
        public override string[] Tags => new[] { "Account", "PurchaseHistory" };

        /// <summary>
        /// The list screen uses the page name "Account", while the order-detail screens use
        /// "PurchaseHistory" as their name.
        /// </summary>
        public override string PageApplicationName => "Account";
        public override string PageApplicationStep => "PurchaseHistory";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType OrderDetailsEvent { get; }

        public TorvarelEventType TogglePurchaseHistoryEvent { get; }

        public TorvarelEventType TogglePaperReceiptsEvent { get; }

        public TorvarelEventType AddANewPaperReceipt { get; }

        public TorvarelEventType ReceiptDetailsEvent { get; }

        public TorvarelViewTypePurchaseHistory()
        {
            OrderDetailsEvent = TorvarelEventType.BuildEvent(this, "OrderDetails");
            // The two toggle event names use an underscore, "Toggle_PurchaseHistory" and
            // "Toggle_PaperReceipts", unlike the other names here.
            TogglePurchaseHistoryEvent = TorvarelEventType.BuildEvent(this, "Toggle_PurchaseHistory");
            TogglePaperReceiptsEvent = TorvarelEventType.BuildEvent(this, "Toggle_PaperReceipts");
            AddANewPaperReceipt = TorvarelEventType.BuildEvent(this, "AddANewPaperReceipt");
            // The property is ReceiptDetailsEvent, but the event name passed is
            // "AddedPaperReceipt"; that string is what BuildEvent receives.
            ReceiptDetailsEvent = TorvarelEventType.BuildEvent(this, "AddedPaperReceipt");
        }
    }

    public class TorvarelViewTypePurchaseHistoryOrderDetails : TorvarelViewTypePurchaseHistoryCommonCtaEvents
    {
        public override string[] Tags => new[] { "Account", "PurchaseHistory", "OrderDetails" };
        public override string PageApplicationName => "PurchaseHistory";
        public override string PageApplicationStep => "OrderDetails";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OrderDetailsPage;

        public TorvarelEventType AddToCalendarEvent { get; }
        public TorvarelEventType RequestRefundEvent { get; }

        public TorvarelViewTypePurchaseHistoryOrderDetails()
        {
            AddToCalendarEvent = TorvarelEventType.BuildEvent(this, "AddToCalendar");
            RequestRefundEvent = TorvarelEventType.BuildEvent(this, "RequestRefund");
        }
    }

    /// <summary>
    /// Declares no constructor, so construction runs the shared base and then
    /// TorvarelViewTypePurchaseHistoryOrderDetails, which builds 13 events in all; this class adds
    /// none.
    /// </summary>
    public class TorvarelViewTypePurchaseHistoryOrderDetailsCollectionCancelled 
        : TorvarelViewTypePurchaseHistoryOrderDetails
    {
        public override string[] Tags => new[]
        {
            "Account", "PurchaseHistory", "OrderDetails", "CollectionCancelled"
        };
        
        /// <summary>
        /// Repeats the parent's name "PurchaseHistory"; only the tags, step and template actually
        /// change.
        /// </summary>
        public override string PageApplicationName => "PurchaseHistory";
        public override string PageApplicationStep => "OrderCollectionCancelled";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OrderCollectionCancelledPage;
    }
    
    public class TorvarelViewTypePurchaseHistoryOrderDetailsOrderCancelled 
        : TorvarelViewTypePurchaseHistoryOrderDetails
    {
        public override string[] Tags => new[]
        {
            "Account", "PurchaseHistory", "OrderDetails", "OrderCancelled"
        };
        
        public override string PageApplicationName => "PurchaseHistory";
        public override string PageApplicationStep => "OrderCancelled";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.OrderCancelledPage;
    }

    /// <summary>
    /// Abstract, with a protected constructor, so only subclasses are created, and each one gets
    /// these events built with itself as the view.
    /// </summary>
    public abstract class TorvarelViewTypePurchaseHistoryCommonCtaEvents : TorvarelViewType
    {
        public TorvarelEventType BasketEvent { get; }

        public TorvarelEventType SendSimilarItemEvent { get; }

        public TorvarelEventType ViewLabelEvent { get; }

        public TorvarelEventType ViewQrCodeEvent { get; }

        public TorvarelEventType ArrangeCollectionEvent { get; }

        public TorvarelEventType AmendCollectionEvent { get; }

        public TorvarelEventType CancelCollectionEvent { get; }

        public TorvarelEventType AddProofOfPostageEvent { get; }

        public TorvarelEventType ViewProofOfPostageEvent { get; }

        public TorvarelEventType TrackThisItemEvent { get; }

        public TorvarelEventType FindNearestDropOffEvent { get; }

        /// <summary>
        /// BuildEvent receives this before any derived constructor has run. The overrides in this
        /// file are expression-bodied constants that read no fields, so their values are already
        /// correct at this point. Keeping overrides free of fields set in constructors keeps that
        /// true.
        /// </summary>
        protected TorvarelViewTypePurchaseHistoryCommonCtaEvents()
        {
            // Only Basket passes a trigger type, TorvarelActionTriggerType.Icon; the other ten
            // events use the two-argument form.
            BasketEvent = TorvarelEventType.BuildEvent(this, "Basket", TorvarelActionTriggerType.Icon);
            SendSimilarItemEvent = TorvarelEventType.BuildEvent(this, "SendSimilarItem");
            ViewLabelEvent = TorvarelEventType.BuildEvent(this, "ViewLabel");
            ViewQrCodeEvent = TorvarelEventType.BuildEvent(this, "ViewQrCode");
            ArrangeCollectionEvent = TorvarelEventType.BuildEvent(this, "ArrangeCollection");
            AmendCollectionEvent = TorvarelEventType.BuildEvent(this, "AmendCollection");
            CancelCollectionEvent = TorvarelEventType.BuildEvent(this, "CancelCollection");
            AddProofOfPostageEvent = TorvarelEventType.BuildEvent(this, "AddProofOfPostage");
            ViewProofOfPostageEvent = TorvarelEventType.BuildEvent(this, "ViewProofOfPostage");
            TrackThisItemEvent = TorvarelEventType.BuildEvent(this, "TrackThisItem");
            FindNearestDropOffEvent = TorvarelEventType.BuildEvent(this, "FindNearestDropOff");
        }
    }
}
