/*
 * Describes the collection date choice in send-an-item as an options page with three tags and no
 * events of its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class TorvarelViewTypeSendAnItemCollectionChooseDate : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CollectionChooseDate";

        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "ChooseDate"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }
}
