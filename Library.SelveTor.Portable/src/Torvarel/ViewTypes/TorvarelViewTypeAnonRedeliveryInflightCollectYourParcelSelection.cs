/*
 * Options page opening the collect-your-parcel branch. Its tag path ends in Selection, and it
 * defines no events.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectYourParcelSelection : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "CollectYourParcel", "Selection" };

        public override string PageApplicationStep => "Guest|CollectYourParcelSelection";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;
    }
}
