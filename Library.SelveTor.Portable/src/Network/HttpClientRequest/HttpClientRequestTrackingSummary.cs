/*
 * Fetches a tracking summary for a JWT and delivers it to the INetworkAndHttpClient callback as a
 * TrackingSummaryApiModel. StartRequestSummary puts the token into a URL, stores it in the shared
 * url field and calls StartRequest. CreateHttpResponseMessage then sends an authenticated GET to
 * that URL. A JSON body is deserialized and passed to Success, and a failure body is parsed for
 * its first error code before FailedNetwork is called.
 */
using System;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;

using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestTrackingSummary : HttpClientRequestBase<TrackingSummaryApiModel>
    {
        #region Constructors

        public HttpClientRequestTrackingSummary(INetworkAndHttpClient<TrackingSummaryApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {

        }
        #endregion

        #region Methods

        public void StartRequestSummary(string jwtToken)
        {
            // The JWT travels inside the URL built by TrackingUrl. This is separate from the
            // access token sent in the Authorization header.
            url = TrackingUrl.GetTrackingSummary(jwtToken);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // new Uri throws UriFormatException if the stored url is not a well-formed absolute
            // URI.
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };

            httpRequestMessage.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);
            httpRequestMessage.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            httpRequestMessage.Headers.Add(origin, httpHelperModel.Origin);
            headers.Add(origin, httpHelperModel.Origin);
            httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // Malformed JSON throws here rather than reaching the else branch. Only a null result,
            // such as one from a body of JSON null, is reported as NoStatus.
            var trackingSummaryApiModel = JsonConvert.DeserializeObject<TrackingSummaryApiModel>(responseString);

            if (trackingSummaryApiModel != null)
            {
                iNetworkAndHttpClient.Success(trackingSummaryApiModel);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var trackingApiErrorModel = JsonConvert.DeserializeObject<TrackingApiErrorModel>(responseString);

            // Unlike the history request, this one keeps the received status even when no error
            // code is found. An empty errors list therefore still reports that status, with an
            // empty code.
            if (trackingApiErrorModel?.Errors?.Count > 0)
            {
                ReturnFailedNetworkByErrorCode(httpStatusCode, trackingApiErrorModel.Errors[0].ErrorCode);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
            }
        }

        void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode));
        }
        #endregion
    }
}
