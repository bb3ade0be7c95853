/*
 * Describes the post office location details screen in the guest delivery-change journey. It uses
 * the information template and overrides IncludeProductData to false.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectFromPostOfficeLocationDetails : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "CollectFromPOL", "LocationDetails" };

        public override string PageApplicationStep => "Guest|CollectFromPOLLocationDetails";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeProductData => false;
    }
}
