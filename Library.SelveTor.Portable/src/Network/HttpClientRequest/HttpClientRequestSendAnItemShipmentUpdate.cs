/*
 * Sends a shipment update as a PUT request with a JSON body, then turns the reply into a shipment
 * list with one entry for the callback. StartRequest_Update sets bodyString and url before calling
 * the base StartRequest, so both must hold values by the time CreateHttpResponseMessage builds the
 * message. The two response overrides each end in a single call to Success or FailedNetwork on the
 * supplied callback.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestSendAnItemShipmentUpdate : HttpClientRequestBase<SendAnItemShipmentsUpdateResponseModel>
    {
        /// <summary>
        /// Holds the serialized request JSON between StartRequest_Update and
        /// CreateHttpResponseMessage. It stays null until StartRequest_Update runs.
        /// </summary>
        private string bodyString;

        /// <summary>
        /// Passes a default send-an-item error message, built with no status, to the base along
        /// with the callback and header values.
        /// </summary>
        public HttpClientRequestSendAnItemShipmentUpdate(INetworkAndHttpClient<SendAnItemShipmentsUpdateResponseModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetSendAnItemErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequest_Update(SendAnItemShipmentsRequestModel model)
        {
            bodyString = JsonHelper.Serialize(model);
            url = SendAnItemUrl.GetShipmentsUrl();
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(url),
                Content = new StringContent(bodyString, Encoding.UTF8, applicationJson)
            };
            // Each header is written both to the outgoing message and to the base class's headers
            // collection.
            message.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // The token type becomes the Authorization scheme and the access token its parameter,
            // so a token type of Bearer gives "Bearer <token>".
            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // The reply is read as one shipment, not as a list. A null result, such as from the
            // JSON literal null, is reported as a failure with no status.
            var responseShipment = JsonConvert.DeserializeObject<ResponseShipment>(responseString);
            if (responseShipment == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {
                // Wraps the single shipment in a new list, so the callback always gets exactly one
                // entry on success.
                var data = new SendAnItemShipmentsUpdateResponseModel
                {
                    Shipments = new System.Collections.Generic.List<ResponseShipment>()
                };
                data.Shipments.Add(responseShipment);

                iNetworkAndHttpClient.Success(data);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The response body is ignored, so only the status code chooses the error message, and
            // the error code is empty.
            ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            // Builds the error message from the status and the error code, then hands it to the
            // callback's FailedNetwork.
            var failed = NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode);
            iNetworkAndHttpClient.FailedNetwork(failed);
        }
    }
}
