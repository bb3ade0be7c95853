/*
 * Fetches the shipping services available for a parcel weight with an authorized GET and passes
 * the parsed model to the callback. StartShippingServices builds the url from the weight and
 * starts the base request. CreateHttpResponseMessage then adds the accept, client id and
 * authorization headers. A reply with no services counts as a failure. An error reply is searched
 * for an HTTP code or an error code, and that code is passed with no status to the send-an-item
 * error message lookup.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestSendAnItemShippingServices : HttpClientRequestBase<SendAnItemShippingServicesModel>
    {
        public HttpClientRequestSendAnItemShippingServices(INetworkAndHttpClient<SendAnItemShippingServicesModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetSendAnItemErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        /// <summary>
        /// The weight goes straight to the URL builder, and no range check is made here.
        /// </summary>
        public void StartShippingServices(double weight)
        {
            url = SendAnItemUrl.GetShippingServices(weight);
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
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // The token type is the Authorization scheme and the access token its parameter,
            // matching the other authorized requests.
            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var shippingServices = JsonConvert.DeserializeObject<SendAnItemShippingServicesModel>(responseString);
            // An empty services list is treated like an unreadable reply, so the caller gets the
            // no-status error instead of an empty success.
            if (shippingServices == null || shippingServices.ShippingServices.Count == 0)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {

                iNetworkAndHttpClient.Success(shippingServices);
            }
        }





        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The try block covers an error body that is not valid JSON. Any exception falls back
            // to an empty error code.
            try
            {
                var error = JsonConvert.DeserializeObject<SendAnItemErrorModel>(responseString);
                if (error != null)
                {
                    // HttpCode takes priority over ErrorCode, so a body with both fields set
                    // passes HttpCode. Every branch sends NoStatus, which means the message
                    // depends only on the code found in the body.
                    if (!string.IsNullOrWhiteSpace(error.HttpCode))
                    {
                        ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, error.HttpCode);
                    }
                    else if (!string.IsNullOrWhiteSpace(error.ErrorCode))
                    {
                        ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, error.ErrorCode);
                    }
                    else
                    {
                        ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                    }
                }
                else
                {
                    ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                }
            }
            catch (Exception)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
        }


        /// <summary>
        /// Builds the send-an-item error message from the status and the code, then reports it
        /// through FailedNetwork.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            var failed = NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode);
            iNetworkAndHttpClient.FailedNetwork(failed);
        }
    }
}
