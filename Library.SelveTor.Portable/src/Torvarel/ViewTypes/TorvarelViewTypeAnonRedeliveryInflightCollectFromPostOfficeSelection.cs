/*
 * Describes the screen where a guest chooses how to browse post offices. Its tag path ends at
 * CollectFromPOL, which is the common prefix of the map and list result pages.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectFromPostOfficeSelection : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "CollectFromPOL" };

        public override string PageApplicationStep => "Guest|CollectFromPOL";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Options;

        public TorvarelEventType MapEvent { get; }

        public TorvarelEventType ListEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightCollectFromPostOfficeSelection()
            : base()
        {
            // One event for each way of viewing the results, matching the map and list result
            // pages.
            MapEvent = TorvarelEventType.BuildEvent(this, eventName: "Map");
            ListEvent = TorvarelEventType.BuildEvent(this, eventName: "List");
        }
    }
}
