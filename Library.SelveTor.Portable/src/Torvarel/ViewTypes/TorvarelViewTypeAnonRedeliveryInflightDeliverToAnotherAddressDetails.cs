/*
 * Three guest pages for sending a parcel to a different address: the address search, the entered
 * details and the confirmation. All share the tag prefix journey, SelectALocation,
 * DeliverToAnotherAddress, and the later two add one more tag after it. Only the search page
 * builds an event, and only the confirmation turns on IncludeConversionData.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightDeliverToAnotherAddressSelect : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "DeliverToAnotherAddress" };

        public override string PageApplicationStep => "Guest|DeliverToAnotherAddress";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType FindAddressEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightDeliverToAnotherAddressSelect()
            : base()
        {
            // Built once at construction, so every report of the search action from this page
            // reuses this one instance.
            FindAddressEvent = TorvarelEventType.BuildEvent(this, eventName: "FindAddress");
        }
    }

    public class TorvarelViewTypeAnonRedeliveryInflightDeliverToAnotherAddressDetails : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        /// <summary>
        /// Uses the information template, while the search page before it uses the options
        /// template.
        /// </summary>
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "DeliverToAnotherAddress", "Details" };

        public override string PageApplicationStep => "Guest|DeliverToAnotherAddressDetails";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;
    }

    public class TorvarelViewTypeAnonRedeliveryInflightDeliverToAnotherAddressThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "DeliverToAnotherAddress", "ThankYou" };

        public override string PageApplicationStep => "Guest|DeliverToAnotherAddressThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
