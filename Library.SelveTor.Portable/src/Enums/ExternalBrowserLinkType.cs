/*
 * Lists sixteen link kinds in groups: four tracking links, four redelivery links, three
 * send-an-item step one links, four more send-an-item links, and the parcel collect terms.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum ExternalBrowserLinkType
    {
        TrackingLink1,
        TrackingLink2,
        TrackingLink3,
        TrackingLink4,

        RedeliveryLink1,
        RedeliveryLink2,
        RedeliveryLink3,
        RedeliveryLink4,

        SendAnItemStep1ItemSize,
        SendAnItemStep1RestrictedGoods,
        SendAnItemStep1ProhibitedGoods,

        SendAnItemConfirmProhibited,
        SendAnItemTermsAndConditions,

        SendAnItemSpecialDelivery,
        SendAnItemTracked,

        ParcelCollectTermsAndConditions
    }
}
