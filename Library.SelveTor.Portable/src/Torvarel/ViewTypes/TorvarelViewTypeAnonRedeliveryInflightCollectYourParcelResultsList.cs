/*
 * Map and list result views for the collect-your-parcel branch of the guest delivery-change
 * journey. Both use the results template. Their tag paths skip SelectALocation and differ from
 * each other only in the last tag, which also names the step.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectYourParcelResultsMap : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "CollectYourParcel", "ResultsMap" };

        public override string PageApplicationStep => "Guest|CollectYourParcelResultsMap";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    public class TorvarelViewTypeAnonRedeliveryInflightCollectYourParcelResultsList : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "CollectYourParcel", "ResultsList" };

        public override string PageApplicationStep => "Guest|CollectYourParcelResultsList";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }
}
