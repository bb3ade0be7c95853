/*
 * Holds the error codes used by the track, find-address, services-near-you and send-an-item flows,
 * grouped by flow. Each code is a compile-time string constant.
 */
namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelErrorCode
    {
        public const string DeliveryOfficeFinderNoConnection = "A0005";

        public const string TrackAnItemValrifenDelivery = "E1142";
        public const string TrackAnItemProofOfDeliveryNotAvailableYet = "E1144";
        public const string TrackAnItemProofOfDeliveryNotAvailableForService = "E1145";
        public const string TrackAnItemTrackingNotAvailableForService = "E1283";
        public const string TrackAnItemDeliveryNotAttemptedYet = "E1284";
        public const string TrackAnItemTechnicalIssues = "A0009";
        public const string TrackAnItemTrackingNumberNotRecognised = "A0011";

        public const string FindAddressPostcodeDoesntLookRight = "1";
        public const string FindAddressTechnicalIssue = "2";

        /// <summary>
        /// Some values are shared between groups. "Throttle429" and "A002" each appear under both
        /// ServicesNearYou and SendAnItem, so a received code alone cannot tell which of these
        /// constants was meant.
        /// </summary>
        public const string ServicesNearYou404 = "Location001";
        public const string ServicesNearYou429 = "Throttle429";
        public const string ServicesNearYou500 = "Location002";
        public const string ServicesNearYou503 = "Location003";
        public const string ServicesNearYouL004 = "Location004";
        public const string ServicesNearYouL005 = "Location005";
        public const string ServicesNearYouL006 = "Location006";
        public const string ServicesNearYouL007 = "Location007";
        public const string ServicesNearYouA002 = "A002";

        public const string SendAnItemA002 = "A002";
        public const string SendAnItem429 = "Throttle429";
        public const string SendAnItem001 = "SendAnItem001";
        public const string SendAnItem002 = "SendAnItem002";
        public const string SendAnItem003 = "SendAnItem003";
        public const string SendAnItem004 = "SendAnItem004";
        public const string SendAnItem005 = "SendAnItem005";
    }
}
