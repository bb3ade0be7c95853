using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.Base
{
    /// <summary>
    /// Shared state and helpers for one HTTP request. The url, requestBody and headers fields are mutable
    /// per instance, so an instance serves one request at a time.
    /// </summary>
    public abstract class HttpBase<T>
    {
        private static readonly int DelayTest = 60000;

        /// <summary>
        /// This URL points at a public test service that answers 504 after a delay of DelayTest
        /// milliseconds (60000, one minute).
        /// </summary>
        protected readonly string testDelayUrl = "http://httpstat.us/504?sleep=" + DelayTest;
        protected readonly string xRmgDateTime = "x-rmg-date-time";
        protected readonly string xIbmClientId = "x-ibm-client-id";
        protected readonly string xIbmClientSecret = "x-ibm-client-secret";
        protected readonly string xConsignmentId = "x-consignment-id";
        protected readonly string Xacfsensordata = "X-acf-sensor-data";
        protected readonly string origin = "Origin";
        protected readonly string accept = "Accept";
        protected readonly string applicationJson = "application/json";
        protected readonly string userId = "UserId";
        protected readonly string mailPieceId = "MailPieceId";
        protected readonly string accessTokenName = "accessToken";
        /// <summary>
        /// Network timeout in milliseconds: 25000 is 25 seconds.
        /// </summary>
        protected readonly int asyncNetworkTimeout = 25000;

        protected string clientKey = string.Empty;
        protected string url = string.Empty;
        protected string requestBody = string.Empty;
        protected Dictionary<string, string> headers = new Dictionary<string, string>();
        protected HttpRequestMessage request;
        protected string body = string.Empty;
        protected INetworkAndHttpClient<T> iNetworkAndHttpClient;

        protected readonly HttpHelperModel httpHelperModel;

        protected HttpClient httpClient;
        protected CancellationTokenSource cancellationTokenSource;
        protected CancellationToken cancellationToken;

        protected NetworkError generalError;

        /// <summary>
        /// Method override in web service request class to notify in case
        /// resquest fails by timeout or no network avaible error on mosaic request
        /// </summary>
        /// <param name="networkStatus">The network status.</param>
        protected virtual void FailedResponseFormMosaicRequest(HttpStatusCodeType networkStatus)
        { }

        /// <summary>
        /// Override this method with real implementation to handle cookie
        /// in case it is needed
        /// </summary>
        protected virtual void GettingCookieForRedeliveryPostOffice(HttpResponseMessage response)
        { }

        /// <summary>
        /// httpHelperModel may be null. Token-related members then either do nothing or depend on
        /// the callee's handling of null.
        /// </summary>
        public HttpBase(NetworkError generalError, INetworkAndHttpClient<T> iNetworkAndHttpClient, HttpHelperModel httpHelperModel = null)
        {
            this.generalError = generalError;
            this.iNetworkAndHttpClient = iNetworkAndHttpClient;
            this.httpHelperModel = httpHelperModel;
        }

        /// <summary>
        /// Prints the debug.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        protected void PrintDebug(string title, string message)
        {
            // Null or empty messages are skipped.
            if (string.IsNullOrEmpty(message))
                return;

            const string border = "[HTTPBASE]";

            string messageBorder = "--------------------";

            // The border is shortened by the title's length so that title and border total 20
            // characters. For example, a 5-character title leaves a 15-dash border. A title of 20
            // or more characters is dropped instead.
            if (messageBorder.Length > title.Length)
                messageBorder = messageBorder.Substring(0, messageBorder.Length - title.Length);
            else
                title = string.Empty;
        }

        /// <summary>
        /// Updates the token details.
        /// </summary>
        /// <param name="model">The model.</param>
        public void UpdateTokenDetails(RefreshTokenResultModel model)
        {
            // Requests created without a helper model have no stored token to update, so a refresh
            // does nothing here.
            if (httpHelperModel == null) return;

            // updating tokeninfo
            httpHelperModel.AccessToken = model.AccessToken;
            httpHelperModel.TokenType = model.TokenType;
            httpHelperModel.Guid = model.Guid;
        }

        /// <summary>
        /// Refresh access token
        /// 
        /// Uses refresh token to refresh the access token 
        /// and update it at the moment of the request failues
        /// </summary>
        protected async Task<bool> RefreshAccessToken()
        {
            // The callback copies the new token into this request's helper model, so a retried
            // request sends the refreshed credentials.
            var request = new HttpClientRefreshAccessToken<T>(iNetworkAndHttpClient, httpHelperModel, false, (model) =>
            {
                UpdateTokenDetails(model);
            });

            return await request.StartRequestRefreshToken();
        }

        /// <summary>
        /// Returns fail request model with NO_NETWORK
        /// with selected error message on XA file
        /// </summary>
        protected virtual void FailedInterfaceNoNetwork(NetworkError model, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            model.anonTokenType = anonTokenType;
            // The caller is notified first, and then the subclass hook receives the NoNetwork
            // status.
            iNetworkAndHttpClient.FailedNetwork(model);

            FailedResponseFormMosaicRequest(HttpStatusCodeType.NoNetwork);
        }

        /// <summary>
        /// Returns fail request model with NO_STATUS
        /// with selected error message on XA file
        /// </summary>
        protected virtual void FailedInterfaceSomethingWentWrong(AnonTokenType anonTokenType = AnonTokenType.None, HttpStatusCodeType httpStatusCodeType = HttpStatusCodeType.NoStatus)
        {
            // A null generalError falls back to the general error string, which is the case for
            // the requests that pass null to the base constructor.
            if (generalError != null)
                iNetworkAndHttpClient.FailedNetwork(generalError);
            else
                iNetworkAndHttpClient.FailedNetwork(new NetworkError(null, StringResource.error_general));

            FailedResponseFormMosaicRequest(httpStatusCodeType);
        }
    }
}
