using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Fetches the known senders and the addresses of their logos; the logos themselves are
    /// downloaded later, from those addresses.
    /// </summary>
    public class HttpClientRequestTrackingSendersLogo : HttpClientRequestBase<SenderLogoMappingModel>
    {
        /// <summary>
        /// The base gets the generic tracking message. Failures below pass the status and any error
        /// code found.
        /// </summary>
        public HttpClientRequestTrackingSendersLogo(INetworkAndHttpClient<SenderLogoMappingModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetTrackingErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestLogos()
        {
            url = TrackingUrl.GetSendersLogos();
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            message.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            // Each header also goes into the base's headers collection, so keep both in step.
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // Signed-in users send only the client id; guests also send their anonymous token.
            if (!string.IsNullOrEmpty(httpHelperModel.AccessToken))
            {
                // Without an access token, neither the request nor headers gets any token entry.
                message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
                headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            }

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            SenderLogoMappingModel apiModel = null;
            // A malformed body is swallowed here. It leaves apiModel null, so it is reported as a
            // failure instead of throwing.
            try
            {
                apiModel = JsonConvert.DeserializeObject<SenderLogoMappingModel>(responseString);
            }
            catch (Exception) { }

            if (apiModel == null)
            {
                // The reply had a success status, so the failure carries no status and no error
                // code.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(apiModel);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            TrackingApiErrorModel errorModel = null;
            try
            {
                // An unreadable error body is ignored, so the status still produces a message.
                errorModel = JsonConvert.DeserializeObject<TrackingApiErrorModel>(responseString);
            }
            catch (Exception) { }

            // The error code is null when the body did not parse, or when Errors is missing or
            // empty.
            ReturnFailedNetworkByErrorCode(httpStatusCode, errorModel?.Errors?.FirstOrDefault()?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode));
        }
    }
}
