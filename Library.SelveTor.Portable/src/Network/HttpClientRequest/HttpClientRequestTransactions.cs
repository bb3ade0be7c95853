using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Opens a payment transaction for booked collections (and shipments), giving the hosted
    /// payment page to load next when there is a price.
    /// </summary>
    public class HttpClientRequestTransactions : HttpClientRequestBase<TransactionsResponseModel>
    {
        /// <summary>
        /// Null is passed as the base message. Failures use the consumer collections messages in
        /// ReturnFailedNetworkByErrorCode.
        /// </summary>
        public HttpClientRequestTransactions(INetworkAndHttpClient<TransactionsResponseModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequest_GetTransactions(TransactionsRequestModel model)
        {
            // The body is serialized before the message is built, so the message only reads the
            // string.
            body = JsonConvert.SerializeObject(model);
            // The URL is set after the body, so both are ready before StartRequest builds the
            // message.
            url = TransactionsUrl.Get();
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };
            message.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            // Each header also goes into the base's headers collection. Keep both lists in step.
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // A transaction with nothing to pay comes without a payment page; the callers go
            // straight on to the result then.
            var transaction = JsonConvert.DeserializeObject<TransactionsResponseModel>(responseString);
            // Only a null reply fails. A transaction without a payment page is still a success.
            if (transaction == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(transaction);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The error body is read in the consumer collections shape. There is no catch here, so
            // a malformed body throws out of this method.
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ApiError>>(responseString);
            // The first error's code is used, or null when Errors is missing or empty. In that
            // case the status alone picks the message.
            ReturnFailedNetworkByErrorCode(httpStatusCode, responseModel?.Errors?.FirstOrDefault()?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            // Both paths use the consumer collections messages, even though the request is about
            // transactions.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetConsumerCollectionsErrorMessage(httpStatusCode, errorCode));
        }
    }
}
