/*
 * Confirmation page of the collect-your-parcel branch, using the information template with
 * IncludeConversionData on. Its tags omit SelectALocation, unlike the other confirmation pages.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectYourParcelThankYou : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "CollectYourParcel", "ThankYou" };

        public override string PageApplicationStep => "Guest|CollectYourParcelThankYou";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public override bool IncludeConversionData => true;
    }
}
