/*
 * Three views form the nearby-address finder, matching the address-on-card set. They are an
 * information page holding an address-finder navigation event, a search page with a plain
 * FindAddress event, and a result page with none. The step is spelled "NearbyAddress", while the
 * class name uses "NearBy". The search and result steps are the same as the address-on-card ones,
 * so only their tags differ.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryNearByAddress : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "NearbyAddress";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "NearbyAddress"
        };

        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }

        public TorvarelViewTypeRedeliveryNearByAddress()
        {
            FindAddressEvent =
                TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
        }
    }

    public class TorvarelViewTypeRedeliveryNearByAddressFinder : TorvarelViewTypeRedeliveryBase
    {
        /// <summary>
        /// This has the same step as the address-on-card search; only the second tag differs.
        /// </summary>
        public override string PageApplicationStep => "AddressSearch";

        public override string[] Tags => new[]
        {
            "Redelivery",
            "NearbyAddress",
            "AddressFinder",
            "Search"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeRedeliveryNearByAddressFinder()
        {
            FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }
    }

    public class
        TorvarelViewTypeRedeliveryNearByAddressFinderResult : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "AddressResult";

        public override string[] Tags => new[]
        {
            "Redelivery",
            "NearbyAddress",
            "AddressFinder",
            "Result"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;
    }
}
