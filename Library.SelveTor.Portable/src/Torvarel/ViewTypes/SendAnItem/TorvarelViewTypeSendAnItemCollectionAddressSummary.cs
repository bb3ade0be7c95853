/*
 * Describes the collection address summary on the options template. Its FindAddress event comes
 * from the address-finder factory and has the navigation event type.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem
{
    public class TorvarelViewTypeSendAnItemCollectionAddressSummary : TorvarelViewTypeSendAnItemBase
    {
        public override string PageApplicationStep => "CollectionAddressSummary";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        /// <summary>
        /// There are only three tags, and "AddressSummary" is a single tag rather than "Address"
        /// plus a suffix as in the search and list views.
        /// </summary>
        public override string[] Tags => new[]
        {
            "SendAnItem",
            "Collection",
            "AddressSummary"
        };

        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }

        public TorvarelViewTypeSendAnItemCollectionAddressSummary()
        {
            FindAddressEvent =
                TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
        }
    }
}
