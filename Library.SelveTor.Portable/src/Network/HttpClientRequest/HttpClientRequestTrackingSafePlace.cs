/*
 * Downloads a safe-place image as raw bytes and hands them to the INetworkAndHttpClient callback
 * inside a TrackingSafePlaceApiModel. A start method builds the image URL into the shared url
 * field and calls StartRequest. CreateHttpResponseMessage then sends an authenticated GET to that
 * URL. On success the byte array is wrapped unchanged. On a failed status, the raw response text
 * is used as the error code for the tracking error message helper.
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

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestTrackingSafePlace : HttpClientRequestBinaryBase<TrackingSafePlaceApiModel>
    {
        #region Constructors

        public HttpClientRequestTrackingSafePlace(INetworkAndHttpClient<TrackingSafePlaceApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {

        }
        #endregion

        #region Methods

        public void StartRequestSafePlace(string imageHref)
        {
            url = TrackingUrl.GetTrackingSafePlace(imageHref);
            StartRequest();
        }

        /// <summary>
        /// A protected journey fetches the image from the protected host.
        /// </summary>
        public void StartRequestSafePlace(string imageHref, bool protectedJourney)
        {
            // Only the URL builder differs between the two journeys. The headers and the response
            // handling are the same for both.
            url = protectedJourney ? TrackingUrl.GetProtectedTrackingSafePlace(imageHref) : TrackingUrl.GetTrackingSafePlace(imageHref);
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };

            // The headers match those of the JSON request classes, applicationJson included, and
            // each one is also recorded in the headers collection.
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

        protected override void GetResponseBinaryOK(byte[] binaryData)
        {
            // Only null counts as failure. An empty array still reaches Success, with a
            // zero-length ImageBinaryData.
            if (binaryData != null)
            {
                var trackingSafePlaceApiModel = new TrackingSafePlaceApiModel();
                trackingSafePlaceApiModel.ImageBinaryData = binaryData;
                iNetworkAndHttpClient.Success(trackingSafePlaceApiModel);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
                // The body is not parsed. The whole response text is passed on as the error code,
                // together with the received HTTP status.
                ReturnFailedNetworkByErrorCode(httpStatusCode, responseString);
        }

        void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode));
        }
        #endregion
    }
}
