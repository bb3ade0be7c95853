/*
 * Two result views for choosing a post office in the guest delivery-change journey, one as a map
 * and one as a list. Both use the results template and share tags up to CollectFromPOL. They
 * differ only in the last tag and the step.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectFromPostOfficeResultsMap : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "CollectFromPOL", "ResultsMap" };

        public override string PageApplicationStep => "Guest|CollectFromPOLResultsMap";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }

    public class TorvarelViewTypeAnonRedeliveryInflightCollectFromPostOfficeResultsList : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "CollectFromPOL", "ResultsList" };

        public override string PageApplicationStep => "Guest|CollectFromPOLResultsList";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Results;
    }
}
