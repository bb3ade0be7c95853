/*
 * Seven broad tracking event kinds; Unknown is 0, so unset fields read Unknown.
 */
namespace Library.SelveTor.Portable.Models.MyTrackedItems
{
    public enum EventType
    {
        Unknown,
        OutForDelivery,
        Delivered,
        DeliveredToSafeplace,
        DeliveredToNeighbour,
        DeliveredToCollectionPoint,
        AttemptedDelivery
    }
}
