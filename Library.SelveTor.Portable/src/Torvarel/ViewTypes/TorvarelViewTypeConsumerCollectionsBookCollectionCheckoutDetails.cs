/*
 * Describes the checkout details page. IncludeProductData is switched on, so the base adds the
 * basket items to its view data. BuyNow and Cancel events are built once in the constructor.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutDetails : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "CheckoutDetails";
    public override string[] Tags => new[] { "Collection", "BookCollection", "Checkout", "Details" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
    public override bool IncludeProductData => true;

    public TorvarelEventType BuyNowEvent { get; }
    public TorvarelEventType CancelEvent { get; }

    public TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutDetails()
    {
        BuyNowEvent = TorvarelEventType.BuildEvent(this, "BuyNow");
        CancelEvent = TorvarelEventType.BuildEvent(this, "Cancel");
    }
}
