using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.SendAnItem
{
    /// <summary>
    /// Class used for sending an item request
    /// </summary>
    public class HttpClientRequestSendAnItemShipments : HttpClientRequestBase<SendAnItemShipmentsCreateResponseModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpClientRequestSendAnItemShipments"/> class.
        /// </summary>
        /// <param name="iNetworkAndHttpClient">The i network and HTTP client.</param>
        /// <param name="httpHelperModel">The HTTP helper model.</param>
        public HttpClientRequestSendAnItemShipments(INetworkAndHttpClient<SendAnItemShipmentsCreateResponseModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetSendAnItemErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        { }

        /// <summary>
        /// Starts the request.
        /// </summary>
        /// <param name="model">The model.</param>
        public void StartRequest_SubmitShipments(SendAnItemShipmentsRequestModel model)
        {
            // The body is serialized here, before the request starts, because
            // CreateHttpResponseMessage only reads requestBody and does not rebuild it from the model.
            requestBody = JsonHelper.Serialize(model);
            // The URL is stored in the shared field that CreateHttpResponseMessage turns into a
            // Uri, so it must be set before StartRequest runs.
            url = ApiUrls.SendAnItemUrl.GetShipmentsUrl();
            StartRequest(true);
        }

        /// <summary>
        /// Creates the HTTP response message.
        /// </summary>
        /// <returns></returns>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // Content is built from requestBody with a UTF-8 application/json content type, which sets the
            // Content-Type header on the content rather than on the request.
            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(requestBody, System.Text.Encoding.UTF8, applicationJson)
            };

            requestMessage.Headers.Add(accept, applicationJson);
            // Each header sent is also recorded in the headers dictionary. Dictionary.Add throws
            // on a duplicate key, so a second call on the same instance would fail at this line.
            headers.Add(accept, applicationJson);
            requestMessage.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            requestMessage.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // The dictionary keys the token under its token type and not under "Authorization", so
            // it mirrors the header value, not the header name.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(requestMessage, cancellationToken);
        }

        /// <summary>
        /// Gets the response string ok.
        /// </summary>
        /// <param name="responseString">The response string.</param>
        protected override void GetResponseStringOK(string responseString)
        {
            // A body of "null" or an empty body deserializes to null and is reported as a NoStatus
            // failure rather than passed on as a success.
            var resultObj = JsonConvert.DeserializeObject<SendAnItemShipmentsCreateResponseModel>(responseString);
            if (resultObj is null)
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            else
                iNetworkAndHttpClient.Success(resultObj);
        }

        /// <summary>
        /// Gets the response status code failed.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="responseString">The response string.</param>
        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The response body is ignored, so every failed status maps to the send-an-item error
            // with an empty error code.
            ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
        }

        /// <summary>
        /// Returns the failed network by error code.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode));
        }
    }
}
