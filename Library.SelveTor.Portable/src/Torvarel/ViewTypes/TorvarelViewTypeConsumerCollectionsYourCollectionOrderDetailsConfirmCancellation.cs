/*
 * Describes the page that confirms cancelling a collection order, using the Information template,
 * with no extra view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

public class TorvarelViewTypeConsumerCollectionsYourCollectionOrderDetailsConfirmCancellation : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "ConfirmCancellation";
    public override string[] Tags => new[] { "Collection", "YourCollection", "OrderDetails", "ConfirmCancellation" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Information;
}
