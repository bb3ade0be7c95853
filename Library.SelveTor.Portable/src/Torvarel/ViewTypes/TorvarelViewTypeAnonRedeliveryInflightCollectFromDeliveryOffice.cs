/*
 * Describes the collect-from-delivery-office screen of the guest delivery-change journey. It uses
 * the information template and the tag path journey, location choice, CollectFromDO. Its single
 * event is built at construction and bound to this view.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    public class TorvarelViewTypeAnonRedeliveryInflightCollectFromDeliveryOffice : TorvarelViewTypeAnonRedeliveryInflightBase
    {
        public override string[] Tags => new string[] { journeyName, "SelectALocation", "CollectFromDO" };

        public override string PageApplicationStep => "Guest|CollectFromDO";

        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.Information;

        public TorvarelEventType TrackAnotherItemEvent { get; }

        public TorvarelViewTypeAnonRedeliveryInflightCollectFromDeliveryOffice()
            : base()
        {
            TrackAnotherItemEvent = TorvarelEventType.BuildEvent(this, eventName: "TrackAnotherItem");
        }
    }
}
