/*
 * Describes the send-an-item collection dog question on the options template, with three tags and
 * no events of its own.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class TorvarelViewTypeSendAnItemCollectionGotADog : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CollectionGotADog";

        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "GotADog"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }
}
