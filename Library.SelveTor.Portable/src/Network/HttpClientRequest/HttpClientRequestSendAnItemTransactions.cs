/*
 * Sends a POST that creates a shipping transaction and reports the parsed result or a mapped error
 * through the callback interface. StartTransactions stores the serialized body and the url in
 * fields, then calls StartRequest, and the base class uses this class's CreateHttpResponseMessage
 * to build and send the message. The base then hands the response to one of the two response
 * overrides. Every failure path ends in ReturnFailedNetworkByErrorCode, which turns a status code
 * into an error model.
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
using System.Text;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Creates a shipping transaction with a POST of the given body.
    /// </summary>
    public class HttpClientRequestSendAnItemTransactions : HttpClientRequestBase<SendAnItemTransactionsModel>
    {
        /// <summary>
        /// Holds the JSON body from StartTransactions until CreateHttpResponseMessage reads it. It
        /// stays null if StartTransactions has not run.
        /// </summary>
        private string bodyString;

        /// <summary>
        /// The base gets the Send an Item error model with no status code as its default failure,
        /// the same one the other Send an Item requests use.
        /// </summary>
        public HttpClientRequestSendAnItemTransactions(INetworkAndHttpClient<SendAnItemTransactionsModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetSendAnItemErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartTransactions(SendAnItemTransactionsBodyModel model)
        {
            // The body is serialized here, before the message exists, so the message only has to
            // read the string.
            bodyString = JsonConvert.SerializeObject(model);
            url = SendAnItemUrl.GetShippingTransactions();
            StartRequest(true);
        }

        /// <summary>
        /// A new message is built on each call, and each header is also copied into the headers
        /// record so the two match.
        /// </summary>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(bodyString, Encoding.UTF8, applicationJson)
            };
            message.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // The record keys the access token by the token type, while the request sends both as
            // one Authorization header.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // A body that parses to null is reported as a failure instead of a success with no
            // data.
            var shippingTransactions = JsonConvert.DeserializeObject<SendAnItemTransactionsModel>(responseString);
            if (shippingTransactions == null)
            {
                 ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {

                iNetworkAndHttpClient.Success(shippingTransactions);
            }
        }





        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The response body is not parsed on failure; the status code alone picks the error.
            ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
        }


        /// <summary>
        /// In this class the error code passed in is always empty, so the helper picks the message
        /// from the status code alone. NoStatus is used when the body could not be read.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            var failed = NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode);
            iNetworkAndHttpClient.FailedNetwork(failed);
        }
    }
}
