/*
 * Describes the collection safe-place choice in send-an-item, an options page with three tags, the
 * last being "ChooseSafePlace", and no events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class TorvarelViewTypeSendAnItemCollectionChooseSafePlace :
        TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CollectionChooseSafePlace";

        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "ChooseSafePlace"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }
}
