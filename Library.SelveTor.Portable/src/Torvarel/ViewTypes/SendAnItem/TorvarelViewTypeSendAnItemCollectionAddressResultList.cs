/*
 * Describes the list of collection address results in send-an-item, on the results template, with
 * four tags and no events. The page name comes from the send-an-item base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class TorvarelViewTypeSendAnItemCollectionAddressResultList :
        TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CollectionAddressResultList";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;

        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "Address",
            "ResultList"
        };
    }
}
