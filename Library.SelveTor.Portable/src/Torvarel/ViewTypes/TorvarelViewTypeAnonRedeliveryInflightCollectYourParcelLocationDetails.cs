/*
 * Location details page of the collect-your-parcel branch, outside the SelectALocation tag path.
 * It uses the information template and overrides IncludeProductData to false, like the post office
 * details page.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectYourParcelLocationDetails : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "CollectYourParcel", "LocationDetails" };

        public override string PageApplicationStep => "Guest|CollectYourParcelLocationDetails";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeProductData => false;
    }
}
