using System;
using System.Net;
using System.Net.Http;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.HelperGeneral
{
    /// <summary>
    /// The app's shared HTTP clients, each made on first use and kept for the life of the process.
    /// </summary>
    public static class HttpClientHelper
    {
        private const string BrowserUserAgent = "Mozilla/5.0 (Linux; Android 14) AppleWebKit/537.36 (KHTML, like Gecko) Mobile Safari/537.36";

        private static HttpClient instance;
        private static HttpClient impersonateBrowserInstance;
        private static HttpClient scrapperInstance;
        private static CookieContainer scraperCookieContainer = new CookieContainer();

        /// <summary>
        /// The client for the app's APIs, with the pinned certificates of their hosts.
        /// </summary>
        public static HttpClient Instance => instance ??= new HttpClient(HttpClientCertificatePinningHelper.GetMessageHandler());

        /// <summary>
        /// Sends a browser's user agent, for hosted pages and images that turn other clients away.
        /// </summary>
        public static HttpClient ImpersonateBrowserInstance
        {
            get
            {
                if (impersonateBrowserInstance == null)
                {
                    impersonateBrowserInstance = new HttpClient();
                    impersonateBrowserInstance.DefaultRequestHeaders.UserAgent.ParseAdd(BrowserUserAgent);
                }

                return impersonateBrowserInstance;
            }
        }

        /// <summary>
        /// Keeps the cookies of the web forms it fills in, as a browser would.
        /// </summary>
        public static HttpClient ScrapperInstance
        {
            get
            {
                if (scrapperInstance == null)
                {
                    scrapperInstance = new HttpClient(new HttpClientHandler { CookieContainer = scraperCookieContainer, UseCookies = true });
                    scrapperInstance.DefaultRequestHeaders.UserAgent.ParseAdd(BrowserUserAgent);
                }

                return scrapperInstance;
            }
        }

        /// <summary>
        /// Expires the scraper's cookies for the site of the url, so its next form starts afresh.
        /// </summary>
        public static void ResetScraperCookieContainer(string url)
        {
            foreach (Cookie cookie in scraperCookieContainer.GetCookies(new Uri(url)))
            {
                cookie.Expired = true;
            }
        }
    }
}
