namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class BaseUrl
    {
        /// <summary>
        /// Every API address built on this host inherits it through static field initializers, so a
        /// change here reaches them all.
        /// </summary>
        public static string GetSelveTorUrl()
        {
            return "https://api.postal-service.example";
        }

        /// <summary>
        /// Host shared by the consent manager and the push notification services.
        /// </summary>
        public static string GetGatewayUrl()
        {
            return "https://app-gateway.example";
        }

        /// <summary>
        /// Host for requests that carry the bot-manager sensor data header.
        /// </summary>
        public static string GetProtectedSelveTorUrl()
        {
            return "https://api-protected.postal-service.example";
        }

        protected const string HeaderNameXHybridToken = "X-Hybrid-Token";
        protected const string HeaderNameEmailAddress = "X-Email-Address";
    }
}
