namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class TrackingUrl : BaseUrl
    {
        /// <summary>
        /// All tracking paths start from the main API host plus the shared version prefix.
        /// </summary>
        private static readonly string baseUrl = GetSelveTorUrl();

        private static readonly string trackingUrl = "/mailpieces/v2/";

        /// <summary>
        /// The same paths on the protected host, for requests that carry the sensor data header.
        /// </summary>
        private static readonly string protectedBaseUrl = GetProtectedSelveTorUrl();

        /// <summary>
        /// The list of known senders and the addresses of their logos.
        /// </summary>
        public static string GetSendersLogos()
        {
            return baseUrl + trackingUrl + "senders/logos";
        }

        public static string GetTrackingEvents(string referenceNumber)
        {
            return baseUrl + trackingUrl + referenceNumber + "/events";
        }

        /// <summary>
        /// With a postcode the events include the details kept for the recipient; a null or empty
        /// postcode gives the plain address above.
        /// </summary>
        public static string GetTrackingEvents(string referenceNumber, string postcode)
        {
            return string.IsNullOrEmpty(postcode)
                ? GetTrackingEvents(referenceNumber)
                : GetTrackingEvents(referenceNumber) + "?postcode=" + System.Uri.EscapeDataString(postcode);
        }
        
        /// <summary>
        /// Returns at most 30 history entries.
        /// </summary>
        public static string GetTrackingHistory(string guid, string clientIdKey)
        {
            return baseUrl + trackingUrl + "user/" + guid + "/history/" + clientIdKey + "?limit=30";
        }
        
        /// <summary>
        /// Returns at most maxItems history entries.
        /// </summary>
        public static string GetTrackingHistory(string guid, string clientIdKey, int maxItems)
        {
            return baseUrl + trackingUrl + "user/" + guid + "/history/" + clientIdKey + "?limit=" + maxItems;
        }

        /// <summary>
        /// Same path as the history call; the mail piece id in the query picks the entry to delete.
        /// </summary>
        public static string GetTrackingDelete(string guid, string clientIdKey, string referenceNumber)
        {
            return baseUrl + trackingUrl + "user/" + guid + "/history/" + clientIdKey + "?mailPieceId=" + referenceNumber;
        }

        public static string GetTrackingSummary(string jwtToken)
        {
            return baseUrl + trackingUrl + "summary?mailPieceId=" + jwtToken;
        }

        /// <summary>
        /// The href is appended straight after the host, so it must begin with a slash.
        /// </summary>
        public static string GetTrackingSignatureImage(string imageHref)
        {
            return baseUrl + imageHref;
        }

        public static string GetTrackingSafePlace(string imageHref)
        {
            return baseUrl + imageHref;
        }

        /// <summary>
        /// The href of the signature taken when the item was delivered, for the image calls above
        /// and below.
        /// </summary>
        public static string GetTrackingSignatureHref(string referenceNumber)
        {
            return trackingUrl + referenceNumber + "/signature";
        }

        /// <summary>
        /// The signature and safe place images on the protected host, for requests that carry the
        /// sensor data header.
        /// </summary>
        public static string GetProtectedTrackingSignatureImage(string imageHref)
        {
            return protectedBaseUrl + imageHref;
        }

        public static string GetProtectedTrackingSafePlace(string imageHref)
        {
            return protectedBaseUrl + imageHref;
        }
        
        public static string GetTrackingAlias()
        {
            return baseUrl + "/trackingalias";
        }

        public static string GetProtectedTrackingMicroSummaryUrl(string mailPieceId)
        {
            return protectedBaseUrl + trackingUrl + mailPieceId + "/microsummary";
        }

        public static string GetLoggedInProtectedTrackingMicroSummaryUrl(string mailPieceId)
        {
            return protectedBaseUrl + trackingUrl + "user/" + mailPieceId + "/microsummary";
        }

        public static string GetLoggedInProtectedTrackingHistory(string guid, string clientIdKey, int maxItems)
        {
            return protectedBaseUrl + trackingUrl + "user/" + guid + "/history/" + clientIdKey + "?limit=" + maxItems;
        }

        public static string GetLoggedInProtectedTrackingSummary(string jwtToken)
        {
            return protectedBaseUrl + trackingUrl + "user/summary?mailPieceId=" + jwtToken;
        }

        public static string GetPfwConsignments(string consignmentNumber)
        {
            return protectedBaseUrl + trackingUrl + "consignments/" + consignmentNumber;
        }

        public static string GetTrackingTorvevioItemsList(string panNumber, string postcode)
        {
            return baseUrl + trackingUrl + "torvevio/" + panNumber + "?postcode=" + postcode;
        }

        public static string GetProtectedTrackingTorvevioItemsList(string panNumber, string postcode)
        {
            return protectedBaseUrl + trackingUrl + "torvevio/" + panNumber + "?postcode=" + postcode;
        }

        public static string GetValidateTrackingPanNumber(string panNumber)
        {
            return baseUrl + trackingUrl + "torvevio/" + panNumber + "/validate";
        }

        public static string GetProtectedValidateTrackingPanNumber(string panNumber)
        {
            return protectedBaseUrl + trackingUrl + "torvevio/" + panNumber + "/validate";
        }
    }
}
