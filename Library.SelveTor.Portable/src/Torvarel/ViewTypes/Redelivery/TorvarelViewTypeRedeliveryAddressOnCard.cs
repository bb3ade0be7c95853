/*
 * Three views form the address-on-card address finder. The options page holds a navigation event
 * of the finder's own type, the search page holds a plain FindAddress event, and the result page
 * has none. All three take their page name from the redelivery base. The search and result steps,
 * "AddressSearch" and "AddressResult", are the same strings the nearby-address finder uses, so
 * only the tags containing "AddressOnCard" tell the two flows apart.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery
{
    public class TorvarelViewTypeRedeliveryAddressOnCard : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "AddressOnCard";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public override string[] Tags => new[]
        {
            "Redelivery",
            "AddressOnCard"
        };

        public TorvarelEventTypeAddressFinderNavigation FindAddressEvent { get; }

        public TorvarelViewTypeRedeliveryAddressOnCard()
        {
            // This event is built through the address-finder factory, so its type is
            // TorvarelEventTypeAddressFinderNavigation, not plain TorvarelEventType.
            FindAddressEvent =
                TorvarelEventType.BuildAddressFinderNavigationEvent(this, "FindAddress");
        }
    }

    public class TorvarelViewTypeRedeliveryAddressOnCardAddressFinder : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "AddressSearch";

        public override string[] Tags => new[]
        {
            "Redelivery",
            "AddressOnCard",
            "AddressFinder",
            "Search"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;

        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeRedeliveryAddressOnCardAddressFinder()
        {
            FindAddressEvent = TorvarelEventType.BuildEvent(this, "FindAddress");
        }
    }

    public class
        TorvarelViewTypeRedeliveryAddressOnCardAddressFinderResult : TorvarelViewTypeRedeliveryBase
    {
        public override string PageApplicationStep => "AddressResult";

        public override string[] Tags => new[]
        {
            "Redelivery",
            "AddressOnCard",
            "AddressFinder",
            "Result"
        };

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Search;
    }
}
