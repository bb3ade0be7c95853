/*
 * Reduces tracking event codes to a small set of delivery outcomes, which the notification code
 * uses to choose its wording and to decide whether an item counts as delivered.
 */
using Library.SelveTor.Portable.Models.MyTrackedItems;

namespace Library.SelveTor.Portable.Utils
{
    public static class TrackingEventHelper
    {
        public static EventType MapEventCodeToType(EventCode eventCode)
        {
            // Several codes share each outcome. Any EventCode value not listed falls through to
            // Unknown, so notifications keep the generic delivering wording and
            // IsDeliveredEventType returns false.
            return eventCode switch
            {
                EventCode.EVGPD or EventCode.AFRXS or EventCode.ASRXS or EventCode.ISRXS => EventType.OutForDelivery,
                EventCode.EVKOP or EventCode.EVKSP or EventCode.EVNFS or EventCode.EVNLP or EventCode.EVNPO or EventCode.EVDEL or EventCode.EVVDD or EventCode.EVYDD => EventType.Delivered,
                EventCode.EVKSF => EventType.DeliveredToSafeplace,
                EventCode.EVKDN or EventCode.EVKNS or EventCode.EVVDN or EventCode.EVYDN => EventType.DeliveredToNeighbour,
                EventCode.EVKLC or EventCode.EVKLS or EventCode.EVPLA or EventCode.EVNAE or EventCode.EVNKS or EventCode.EVNLC => EventType.DeliveredToCollectionPoint,
                EventCode.EVKNA or EventCode.EVKSU or EventCode.EVNBA or EventCode.EVNSA or EventCode.EVPON or EventCode.EVPXN or EventCode.EVVUF or EventCode.EVKAA or EventCode.EVKGA or EventCode.EVKRF or EventCode.EVYUF or EventCode.EVKSR or EventCode.EVKNR => EventType.AttemptedDelivery,
                _ => EventType.Unknown,
            };
        }
    }
}
