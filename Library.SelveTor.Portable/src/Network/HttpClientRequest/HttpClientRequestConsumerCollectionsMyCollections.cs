/*
 * Fetches every page of the user's consumer collections and delivers them as one merged model.
 * StartGetMyCollections builds a paged GET url and starts the request. On each OK reply,
 * GetResponseStringOK appends that page's collections to a shared model. While the reply's Page is
 * below TotalPages, it calls StartGetMyCollections again for the next page. Success is called
 * once, after the last page; a failure on any page ends the chain through FailedNetwork, and the
 * pages gathered so far are not delivered.
 */
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestConsumerCollectionsMyCollections
    : HttpClientRequestBase<ConsumerCollectionsMyCollectionsResponseModel>
    {
        /// <summary>
        /// Each page request asks for up to 30 items.
        /// </summary>
        private readonly int pageSize = 30;

        /// <summary>
        /// Holds the next page to request during the chain; it starts at 1 and only
        /// GetResponseStringOK advances it.
        /// </summary>
        private int pageNumber = 1;

        /// <summary>
        /// Gathers the collections from all pages. Nothing here clears it, so entries added by
        /// earlier calls on the same instance stay in the delivered model.
        /// </summary>
        private readonly ConsumerCollectionsMyCollectionsResponseModel myCollectionsModel = new ConsumerCollectionsMyCollectionsResponseModel();

        public HttpClientRequestConsumerCollectionsMyCollections(INetworkAndHttpClient<ConsumerCollectionsMyCollectionsResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region resquest

        /// <summary>
        /// The parameter shadows the pageNumber field. A value passed by a caller only picks the
        /// page in the URL and does not change the field that the chain increments.
        /// </summary>
        public void StartGetMyCollections (int pageNumber = 1)
        {
            this.url = ConsumerCollectionsPendingUrl.Get(pageNumber, pageSize);

            this.StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var request = new HttpRequestMessage {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri (url),
            };

            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);

            request.Headers.Authorization = new AuthenticationHeaderValue (httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add (httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseStringOK(string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsMyCollectionsResponseModel>(responseString);

            if (responseModel == null) {
                // A null parse stops the chain and is reported with NoStatus and an empty code.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                return;
            }

            // Pages are appended in the order they arrive, which is page order because each
            // request starts only after the previous reply.
            myCollectionsModel.Collections.AddRange(responseModel.Collections);

            // Example: with TotalPages 3, the replies for pages 1 and 2 raise pageNumber to 2 and
            // then 3 and request again. The page 3 reply fails the 3 < 3 test, so Success receives
            // all three pages' collections, up to 90 with a pageSize of 30.
            if (responseModel.Page < responseModel.TotalPages) {
                pageNumber++;
                this.StartGetMyCollections(pageNumber);
                return;
            }

            iNetworkAndHttpClient.Success(myCollectionsModel);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ApiError>>(responseString);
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
