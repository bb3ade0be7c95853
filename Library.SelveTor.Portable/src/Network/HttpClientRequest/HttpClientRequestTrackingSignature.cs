/*
 * Downloads a delivery signature image and reports it through the INetworkAndHttpClient callback
 * as a TrackingSignatureApiModel. A start method stores the image URL in the shared url field and
 * calls StartRequest. That URL comes either straight from an href or from an href derived from a
 * reference number. CreateHttpResponseMessage then sends an authenticated GET to it. The returned
 * bytes are stored either as SVG text or as raw image bytes, and an error body is searched for a
 * tracking error code before FailedNetwork is called.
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
    public class HttpClientRequestTrackingSignature : HttpClientRequestBinaryBase<TrackingSignatureApiModel>
    {
        #region Constructors

        public HttpClientRequestTrackingSignature(INetworkAndHttpClient<TrackingSignatureApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {

        }
        #endregion

        #region Methods

        public void StartRequestSignatureImage(string imageHref)
        {
            url = TrackingUrl.GetTrackingSignatureImage(imageHref);
            StartRequest();
        }

        /// <summary>
        /// The signature of the item with that reference number; a protected journey fetches it
        /// from the protected host.
        /// </summary>
        public void StartRequestSignatureImage(string referenceNumber, bool protectedJourney)
        {
            // The href is derived from the reference number first, and only then resolved against
            // the normal or the protected host.
            var imageHref = TrackingUrl.GetTrackingSignatureHref(referenceNumber);
            url = protectedJourney ? TrackingUrl.GetProtectedTrackingSignatureImage(imageHref) : TrackingUrl.GetTrackingSignatureImage(imageHref);
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };

            // Each header is also added to the headers collection, with the access token stored
            // under its token type as the key.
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
            if (binaryData != null)
            {
                var trackingSignatureApiModel = new TrackingSignatureApiModel();
                // Decoding as UTF-8 is only a probe. For an SVG body, such as the bytes of "<svg
                // xmlns=...>", the text contains svg, so it is kept as SvgImage and
                // ImageBinaryData is left unset.
                string svgImage = System.Text.Encoding.UTF8.GetString(binaryData, 0, binaryData.Length);
                // The test is case-sensitive and matches anywhere in the decoded text. Bytes
                // without that sequence, including an empty array, are kept unchanged as
                // ImageBinaryData.
                if (svgImage.Contains("svg"))
                {
                    trackingSignatureApiModel.SvgImage = svgImage;
                }
                else
                {
                    trackingSignatureApiModel.ImageBinaryData = binaryData;
                }
                iNetworkAndHttpClient.Success(trackingSignatureApiModel);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var trackingApiRequestModel = JsonConvert.DeserializeObject<TrackingApiErrorModel>(responseString);

            // When an error code is found, it is sent with NoStatus instead of the HTTP status.
            // Without one, the HTTP status is sent with an empty code, which is the opposite
            // pairing to the history and summary requests.
            if (trackingApiRequestModel?.Errors?.Count > 0)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, trackingApiRequestModel.Errors[0].ErrorCode);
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
