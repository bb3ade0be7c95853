/*
 * Describes the order confirmation page. Both switches are on, so its view data carries the basket
 * products every time. The transaction totals are added only while the shared flag is set, and the
 * base then clears it.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;
#nullable enable
public class TorvarelViewTypeConsumerCollectionsBookCollectionOrderConfirmation : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "OrderConfirmation";
    public override string[] Tags => new[] { "Collection", "BookCollection", "OrderConfirmation" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
    public override bool IncludeTransactionData => true;
    public override bool IncludeProductData => true;
}
