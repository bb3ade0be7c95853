/*
 * Describes the send-an-item collection address search on the search template, with a FindAddress
 * event made once in the constructor. The page name comes from the send-an-item base.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class TorvarelViewTypeSendAnItemCollectionAddressSearch : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CollectionAddressSearch";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        /// <summary>
        /// There are four tags ending in "Search"; the result list view shares the first three.
        /// </summary>
        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "Address",
            "Search"
        };

        /// <summary>
        /// Same "FindAddress" name as the summary's event, but this one is a plain
        /// TorvarelEventType.
        /// </summary>
        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeSendAnItemCollectionAddressSearch()
        {
            FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }
    }
}
