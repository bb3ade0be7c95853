/*
 * Describes the your-collection order summary page. Product data is on, so the base adds the
 * items, and transaction data is explicitly off. Two events are built in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsYourCollectionOrderSummary : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "OrderSummary";
    public override string[] Tags => new[] { "Collection", "YourCollection", "OrderSummary" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
    public override bool IncludeTransactionData => false;
    public override bool IncludeProductData => true;

    public TorvarelEventType CancelAndRefundEvent { get; }
    public TorvarelEventType AmendYourCollectionEvent { get; }

    public TorvarelViewTypeConsumerCollectionsYourCollectionOrderSummary()
    {
        AmendYourCollectionEvent = TorvarelEventType.BuildEvent(this, "AmendYourCollection");
        // The event name includes an ampersand and is passed to BuildEvent exactly as written.
        CancelAndRefundEvent = TorvarelEventType.BuildEvent(this, "Cancel&Refund");
    }
}
