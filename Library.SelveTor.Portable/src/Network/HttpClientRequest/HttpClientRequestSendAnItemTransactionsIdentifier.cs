/*
 * Looks up one shipping transaction with a GET and hands the parsed model or a mapped error to the
 * callback. StartTransactionsIdentifier builds the url from the identifier and then calls
 * StartRequest, so the url must be set before the message is built. The headers match those used
 * when a transaction is created, but there is no body. A null parse result and a failed status
 * both go through ReturnFailedNetworkByErrorCode, and success is reported only with a non-null
 * model.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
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
    /// <summary>
    /// Looks up one shipping transaction by its identifier.
    /// </summary>
    public class HttpClientRequestSendAnItemTransactionsIdentifier : HttpClientRequestBase<SendAnItemTransactionsIdentifierModel>
    {
        /// <summary>
        /// Uses the same default Send an Item error model, with no status code, as the request that
        /// creates a transaction.
        /// </summary>
        public HttpClientRequestSendAnItemTransactionsIdentifier(INetworkAndHttpClient<SendAnItemTransactionsIdentifierModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetSendAnItemErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        /// <summary>
        /// The identifier is not checked here and goes straight to the url builder.
        /// </summary>
        public void StartTransactionsIdentifier(string transactionIdentifier)
        {
            // The identifier goes into the url, so it is a GET with no body.
            url = SendAnItemUrl.GetShippingTransactionsIdentifier(transactionIdentifier);
            StartRequest(true);
        }

        /// <summary>
        /// Each header is added to the message and also recorded in the headers collection.
        /// </summary>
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

            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // The recorded key is the token type, not the Authorization header name.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var shippingTransactions = JsonConvert.DeserializeObject<SendAnItemTransactionsIdentifierModel>(responseString);
            // A null result, for example from an empty body, is reported as a failure.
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
            // As with creating a transaction, only the status code is used on failure.
            ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
        }


        /// <summary>
        /// Both callers pass an empty error code, so only the status code picks the message, with
        /// NoStatus for an unreadable success body.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            var failed = NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode);
            iNetworkAndHttpClient.FailedNetwork(failed);
        }
    }
}
