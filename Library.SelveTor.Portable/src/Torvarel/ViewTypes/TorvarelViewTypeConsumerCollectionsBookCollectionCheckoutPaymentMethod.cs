/*
 * Describes the checkout payment method page, using the Information template. Product data is
 * switched on, so the base adds the basket items.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutPaymentMethod : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "CheckoutPaymentMethod";
    public override string[] Tags => new[] { "Collection", "BookCollection", "Checkout", "PaymentMethod" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
    public override bool IncludeProductData => true;
}
