using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Cancels a paid collection by setting the status of the collection to cancelled. Unlike the
    /// delete request, the booking and its transaction stay on record.
    /// </summary>
    public class HttpClientRequestConsumerCollectionsCancel
    : HttpClientRequestBase<ConsumerCollectionsCancelResponseModel>
    {
        /// <summary>
        /// Sent as the new status in the body, and used as the result when the reply is empty.
        /// </summary>
        private const string CancelledStatus = "Cancelled";

        public HttpClientRequestConsumerCollectionsCancel(INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        public void StartRequest_CancelCollection(string consumerCollectionId)
        {
            this.url = ConsumerCollectionsCancelUrl.Get(consumerCollectionId);
            // The body reuses the response model with only Status set, so cancelling is a status
            // change rather than a delete.
            this.body = JsonConvert.SerializeObject(new ConsumerCollectionsCancelResponseModel { Status = CancelledStatus });

            this.StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new System.Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };

            // Each header goes on the request and is also recorded in the base's headers
            // collection.
            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // In the recorded copy the token type is the key and the access token is the value.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseStringOK(string responseString)
        {
            // An empty reply still means the status was changed, so the sent status is passed on.
            var responseModel = string.IsNullOrWhiteSpace(responseString)
                ? new ConsumerCollectionsCancelResponseModel { Status = CancelledStatus }
                : JsonConvert.DeserializeObject<ConsumerCollectionsCancelResponseModel>(responseString);

            // A body that parses to null, such as the JSON literal null, fails with no status and
            // an empty error code.
            if (responseModel == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                return;
            }

            iNetworkAndHttpClient.Success(responseModel);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ApiError>>(responseString);
            // Only the first error's code picks the message. An empty body, no list or an empty
            // list gives a null code.
            var firstError = responseModel?.Errors?.FirstOrDefault();
            ReturnFailedNetworkByErrorCode(httpStatusCode, firstError?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetConsumerCollectionsErrorMessage(httpStatusCode, errorCode));
        }

        #endregion
    }
}
