/*
 * Sends a consumer-collections booking as an authenticated JSON POST and turns the reply into
 * either a parsed response model or a network error. StartRequest_SubmitCollections stores the
 * serialized body and target URL in inherited fields, then hands control to the base class, which
 * later calls CreateHttpResponseMessage to build and send the request. The base class routes a 200
 * or 204 reply to GetResponseStringOK and other statuses, except 401, to
 * GetResponseStatusCodeFailed. Both paths report to the callback interface passed to the
 * constructor.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Utils;
using System;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestConsumerCollections : HttpClientRequestBase<ConsumerCollectionsCreateCollectionResponseModel>
    {
        /// <summary>
        /// No general error value is handed to the base class; errors here are built through
        /// NetworkRequestHelper.
        /// </summary>
        public HttpClientRequestConsumerCollections(
            INetworkAndHttpClient<ConsumerCollectionsCreateCollectionResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel
            ) : base(null, iNetworkAndHttpClient, httpHelperModel) { }

        /// <summary>
        /// requestBody and url must be set before StartRequest, since CreateHttpResponseMessage reads them
        /// later.
        /// </summary>
        public void StartRequest_SubmitCollections(ConsumerCollectionsRequestModel model)
        {
            requestBody = JsonHelper.Serialize(model);
            url = ConsumerCollectionsBookingUrl.Get();
            StartRequest();
        }
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var request = new HttpRequestMessage()
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(requestBody, Encoding.UTF8, applicationJson)
            };
            request.Headers.Add(accept, applicationJson);
            // Each header is also recorded in the inherited headers dictionary, which the base
            // class clears before this method runs and prints to the debug log after the send.
            headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // The access token is recorded under the token type as its key, which is the key the
            // base logging loop masks as "***".
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var response = Newtonsoft.Json.JsonConvert.DeserializeObject<ConsumerCollectionsCreateCollectionResponseModel>(responseString);
            // A reply that deserializes to null, such as the JSON literal null, is reported as a
            // failure with no status and an empty error code, not as success.
            if (response == null)
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            else
                iNetworkAndHttpClient.Success(response);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // A body that is not valid JSON makes the deserializer throw, and the base class
            // reports that as a generic failure. An empty errors list gives a null error code.
            var errorResponseModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ApiError>>(responseString);
            var apiError = errorResponseModel?.Errors?.FirstOrDefault();
            ReturnFailedNetworkByErrorCode(httpStatusCode, apiError?.ErrorCode);
        }

        /// <summary>
        /// Turns the status and the optional server error code into the error passed to
        /// FailedNetwork.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
            => iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetConsumerCollectionsErrorMessage(httpStatusCode, errorCode));

    }
}
