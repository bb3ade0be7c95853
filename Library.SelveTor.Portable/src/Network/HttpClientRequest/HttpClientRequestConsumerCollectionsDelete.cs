/*
 * Sends a DELETE for one consumer collection and turns the reply into either a success or a
 * failure message for the INetworkAndHttpClient callback. StartRequest_DeleteCollection sets the
 * url field and hands off to the base StartRequest. From there CreateHttpResponseMessage builds
 * the request from that url, and the reply is routed to GetResponseStringOK or
 * GetResponseStatusCodeFailed. Every failure path ends in ReturnFailedNetworkByErrorCode, which
 * maps a status and an error code to a message through NetworkRequestHelper.
 */
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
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
    public class HttpClientRequestConsumerCollectionsDelete
    : HttpClientRequestBase<ConsumerCollectionsDeleteResponseModel>
    {
        public HttpClientRequestConsumerCollectionsDelete(INetworkAndHttpClient<ConsumerCollectionsDeleteResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        public void StartRequest_DeleteCollection(string consumerCollectionId)
        {
            // The url must be set before StartRequest, because CreateHttpResponseMessage reads it
            // to build the request URI; the delete targets the same details address that the
            // update request uses.
            this.url = ConsumerCollectionsDetailsUrl.Get(consumerCollectionId);

            this.StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Delete,
                RequestUri = new System.Uri(url),
            };

            // Each header is added both to the outgoing request and to the inherited headers
            // collection, so the two hold the same set.
            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // The Authorization value is built from TokenType and AccessToken, but in the headers
            // collection it is recorded with TokenType as the key rather than under an
            // Authorization name.
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseStringOK(string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ConsumerCollectionsDeleteResponseModel>(responseString);

            // Null-conditional access lets this run before the null check below: a null model or
            // null CancellationDetails just yields a null firstError.
            var firstError = responseModel?.CancellationDetails?.FirstOrDefault();

            if (responseModel == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                return;
            }

            // A reply with an OK status can still carry cancellation details; if the first entry
            // has a message, the call is reported as a 400 failure with an empty code. Only the
            // first entry is checked.
            if (firstError != null && !string.IsNullOrEmpty(firstError.ErrorMessage))
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.BadRequest_400, string.Empty);
                return;
            }

            iNetworkAndHttpClient.Success(responseModel);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The error body is read as a list of ApiError and only the first code is used; a body
            // with no errors passes a null code, leaving the helper just the status.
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
