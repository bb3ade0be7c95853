/*
 * Updates an existing consumer collection by sending a JSON body in a PUT to its details address.
 * StartRequest_Update serializes the request model and sets the url, then starts the base request.
 * CreateHttpResponseMessage then builds the PUT from those two fields. A parsed
 * ConsumerCollectionsUpdateCollectionResponseModel goes to Success. A null parse or a failed
 * status goes through ReturnFailedNetworkByErrorCode to FailedNetwork with a message from
 * NetworkRequestHelper.
 */
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestConsumerCollectionsUpdate
    : HttpClientRequestBase<ConsumerCollectionsUpdateCollectionResponseModel>
    {
        public HttpClientRequestConsumerCollectionsUpdate (INetworkAndHttpClient<ConsumerCollectionsUpdateCollectionResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base (null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        public void StartRequest_Update (ConsumerCollectionsRequestModel model, string consummerCollectionId) 
        {
            // The body is serialized here, before StartRequest, because CreateHttpResponseMessage
            // reads requestBody to build the PUT content.
            this.requestBody = JsonHelper.Serialize(model);
            this.url = ConsumerCollectionsDetailsUrl.Get (consummerCollectionId);

            this.StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage ()
        {
            var request = new HttpRequestMessage {
                Method = HttpMethod.Put,
                RequestUri = new System.Uri (url),
                Content = new StringContent(requestBody, System.Text.Encoding.UTF8, applicationJson)
            };

            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);

            request.Headers.Authorization = new AuthenticationHeaderValue (httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // As in the other requests, the token is recorded in the headers collection with
            // TokenType as the key.
            headers.Add (httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseStringOK (string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsUpdateCollectionResponseModel> (responseString);

            // Any non-null model counts as success; its fields are not inspected.
            if (responseModel == null) {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                return;
            }

            iNetworkAndHttpClient.Success (responseModel); 
        }

        protected override void GetResponseStatusCodeFailed (HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ApiError>> (responseString);
            // Only the first error's code is used; an absent or empty error list passes null.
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
