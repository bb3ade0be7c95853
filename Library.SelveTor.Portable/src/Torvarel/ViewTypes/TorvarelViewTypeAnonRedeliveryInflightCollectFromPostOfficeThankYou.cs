/*
 * Confirmation page for collecting from a post office. It uses the information template, has a tag
 * path ending in ThankYou, and turns IncludeConversionData on, as the other confirmation pages of
 * this journey do.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectFromPostOfficeThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "CollectFromPOL", "ThankYou" };

        public override string PageApplicationStep => "Guest|CollectFromPOLThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
