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
        /// The environment variable that names the server standing in for every host of the app.
        /// </summary>
        public const string ServerUrlVariable = "SELVETOR_SERVER_URL";

        /// <summary>
        /// The address of the server that answers for every host of the app (such as
        /// http://127.0.0.1:5080), from SELVETOR_SERVER_URL; null when it is not set, and the app
        /// talks to its own hosts.
        /// </summary>
        public static string GetServerUrl()
        {
            var url = System.Environment.GetEnvironmentVariable(ServerUrlVariable);
            return string.IsNullOrWhiteSpace(url) ? null : url;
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

        /// <summary>
        /// Hosts of the app's own web site; a link to any of them, or to a subdomain, is the
        /// site's own.
        /// </summary>
        private static readonly string[] selveTorSiteHosts = { "postal-service.example", "selvetor.com" };

        /// <summary>
        /// True for an absolute address on the app's own web site. Anything that is not an
        /// absolute address is not the site's.
        /// </summary>
        public static bool IsSelveTorUrl(string url)
        {
            if (!System.Uri.TryCreate(url, System.UriKind.Absolute, out var uri))
            {
                return false;
            }

            var host = uri.Host.ToLowerInvariant();
            foreach (var siteHost in selveTorSiteHosts)
            {
                if (host == siteHost || host.EndsWith("." + siteHost))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Links marked to open outside the app start with the external prefix in place of
        /// "https://"; this gives them back their https address. Other links are returned as they
        /// are.
        /// </summary>
        public static string RemoveExternalHttpsPrefix(string url)
        {
            var externalPrefix = SharedResources.StringResource.external_prefix;
            if (url != null && !string.IsNullOrEmpty(externalPrefix) && url.StartsWith(externalPrefix, System.StringComparison.OrdinalIgnoreCase))
            {
                return "https://" + url.Substring(externalPrefix.Length);
            }

            return url;
        }

        protected const string HeaderNameXHybridToken = "X-Hybrid-Token";
        protected const string HeaderNameEmailAddress = "X-Email-Address";
    }
}
