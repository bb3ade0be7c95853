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
    /// <summary>
    /// Fetches the QR codes of a shipment, shown at the counter in place of a printed label.
    /// </summary>
    public class HttpClientRequestSendAnItemShipmentQRCode : HttpClientRequestBase<SendAnItemShipmentQRCodeModel>
    {
        public HttpClientRequestSendAnItemShipmentQRCode(INetworkAndHttpClient<SendAnItemShipmentQRCodeModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetSendAnItemErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartShipmentQRCode(string shipmentIdentifier)
        {
            url = SendAnItemUrl.GetShipmentQRCode(shipmentIdentifier);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // The message is built in a local variable, so the base's request field is not set by
            // this class.
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            message.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            // Each header also goes into the base's headers collection. Keep both lists in step.
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // In headers the token is keyed by its type, while the request carries it as
            // Authorization.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // A reply without any code cannot be shown, so it is reported as a failure.
            var qrCodes = JsonConvert.DeserializeObject<SendAnItemShipmentQRCodeModel>(responseString);
            // A missing list and an empty list both count as no code.
            if (qrCodes?.Base64EncodedQrCodes == null || qrCodes.Base64EncodedQrCodes.Count == 0)
            {
                // The reply arrived with success but held nothing usable, so it is reported with
                // no status and no error code.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(qrCodes);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The error body is ignored, so only the HTTP status picks the message.
            ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
        }

        /// <summary>
        /// Both callers pass an empty error code, so the status alone decides the message.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode));
        }
    }
}
