/*
 * Fetches one booked collection by its id with an authenticated GET and reports either the parsed
 * model or a failure message through the supplied callback interface. StartRequest_GetById stores
 * the address in the shared url field and starts the request. CreateHttpResponseMessage then reads
 * url, so it must be set first. A success reply is parsed in GetResponseStringOK and an error
 * status in GetResponseStatusCodeFailed. Both failure paths end in one helper that maps the status
 * and the first error code to a message.
 */
using System;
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
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Fetches a single booked collection by its id.
    /// </summary>
    public class HttpClientRequestConsumerCollectionsDetails
    : HttpClientRequestBase<ConsumerCollectionsResponseModel>
    {
        /// <summary>
        /// Null is passed to the base here, where the proof-of-posting request passes a default
        /// error message.
        /// </summary>
        public HttpClientRequestConsumerCollectionsDetails(INetworkAndHttpClient<ConsumerCollectionsResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        public void StartRequest_GetById (string consumerCollectionId)
        {
            // The same per-id address is used for update and delete; the HTTP method chosen below
            // decides the action.
            this.url = ConsumerCollectionsDetailsUrl.Get (consumerCollectionId);

            // Same start flag as the other consumer-collection requests.
            this.StartRequest (true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // The Uri constructor throws if url is not absolute, so this relies on
            // StartRequest_GetById having set it.
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri (url),
            };

            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // The token type becomes the scheme and the access token its parameter, for example a
            // type of Bearer sends "Bearer" followed by the token.
            request.Headers.Authorization = new AuthenticationHeaderValue (httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add (httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseStringOK(string responseString)
        {
            // Invalid JSON makes DeserializeObject throw here instead of returning null, so only
            // the null case below is reported as a failure.
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsResponseModel>(responseString);

            // A body that deserializes to null, such as the literal null, is reported as a failure
            // with no status.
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
            // A missing or empty Errors list gives a null first error, so no code is passed on.
            var firstError = responseModel?.Errors?.FirstOrDefault();
            ReturnFailedNetworkByErrorCode(httpStatusCode, firstError?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            // Uses the details-specific message table rather than the shared consumer-collections
            // one used by delete, list and update.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetConsumerCollectionDetailsErrorMessage(httpStatusCode, errorCode));
        }

        #endregion 
    }
}
