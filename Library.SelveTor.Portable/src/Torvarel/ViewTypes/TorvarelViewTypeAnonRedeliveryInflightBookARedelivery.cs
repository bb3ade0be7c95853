/*
 * Two guest page descriptors in the delivery-change journey: the redelivery booking screen and its
 * confirmation. The confirmation turns on IncludeConversionData and, unlike the booking page, uses
 * the information template. The booking page's tags and step match those of the postcode-check
 * page.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightBookARedelivery : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "BookARedelivery" };

        public override string PageApplicationStep => "Guest|BookARedelivery";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }

    public class TorvarelViewTypeAnonRedeliveryInflightBookARedeliveryThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "BookARedelivery", "ThankYou" };

        public override string PageApplicationStep => "Guest|BookARedeliveryThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
