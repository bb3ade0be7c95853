using System;
using System.Net;
using System.Net.Http;
using Library.SelveTor.Portable.Network.ApiUrls;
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
        public static HttpClient Instance => instance ??= new HttpClient(new ServerHandler(HttpClientCertificatePinningHelper.GetMessageHandler()));

        /// <summary>
        /// Sends a browser's user agent, for hosted pages and images that turn other clients away.
        /// </summary>
        public static HttpClient ImpersonateBrowserInstance
        {
            get
            {
                if (impersonateBrowserInstance == null)
                {
                    impersonateBrowserInstance = new HttpClient(new ServerHandler(new HttpClientHandler()));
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
                    scrapperInstance = new HttpClient(new ServerHandler(new HttpClientHandler { CookieContainer = scraperCookieContainer, UseCookies = true }));
                    scrapperInstance.DefaultRequestHeaders.UserAgent.ParseAdd(BrowserUserAgent);
                }

                return scrapperInstance;
            }
        }

        /// <summary>
        /// Sends each request to the server that BaseUrl names, when it names one, whatever the
        /// request's host, keeping its path and query.
        /// </summary>
        private sealed class ServerHandler : DelegatingHandler
        {
            public ServerHandler(HttpMessageHandler innerHandler) : base(innerHandler)
            {
            }

            // Once sent, the request (or the redirect it followed) is on its own host again, as the
            // app's code reads it: error mappings and 401 handling look at the address they asked for.
            protected override HttpResponseMessage Send(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var requestUri = request.RequestUri;
                ToServer(request);
                try
                {
                    return base.Send(request, cancellationToken);
                }
                finally
                {
                    request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = requestUri.Scheme, Host = requestUri.Host, Port = requestUri.Port }.Uri;
                }
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var requestUri = request.RequestUri;
                ToServer(request);
                try
                {
                    return await base.SendAsync(request, cancellationToken);
                }
                finally
                {
                    request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = requestUri.Scheme, Host = requestUri.Host, Port = requestUri.Port }.Uri;
                }
            }

            private static void ToServer(HttpRequestMessage request)
            {
                var serverUrl = BaseUrl.GetServerUrl();
                if (serverUrl != null)
                {
                    var server = new Uri(serverUrl);
                    request.RequestUri = new UriBuilder(request.RequestUri) { Scheme = server.Scheme, Host = server.Host, Port = server.Port }.Uri;
                }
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
