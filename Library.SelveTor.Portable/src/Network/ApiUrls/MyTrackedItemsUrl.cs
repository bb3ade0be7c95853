namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class MyTrackedItemsUrl : BaseUrl
    {
        /// <summary>
        /// Ends in a slash, so "pending/items" is appended without a leading one.
        /// </summary>
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/track/v2/";

        public static string GetPendingItemsUrl()
        {
            return baseUrl + "pending/items";
        }

        /// <summary>
        /// The signed-in user's pending items on the protected host, for requests that carry the
        /// sensor data header.
        /// </summary>
        public static string GetLoggedInProtectedPendingItemsUrl()
        {
            return $"{GetProtectedSelveTorUrl()}/track/v2/user/pending/items";
        }

        public static string GetMockUrl()
        {
            // A fixed address that ignores both the gateway base and the SelveTor base.
            return $"https://mock-endpoint.example";
        }
    }
}
