/*
 * Looks up barcode details for one item by POSTing its identifier as JSON, with the same Accept,
 * client-id and authorization headers as the booking request. StartRequest_GetBarcodes fills the
 * inherited body and URL fields before calling the base StartRequest. The base class later calls
 * CreateHttpResponseMessage, then routes a successful body to GetResponseStringOK and a failing
 * one to GetResponseStatusCodeFailed. Failures end in ReturnFailedNetworkByErrorCode, which can
 * replace the helper's message with the server's own description.
 */
using System;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestConsumerCollectionsBarcode : HttpClientRequestBase<ConsumerCollectionsBarcodeResponseModel>
    {
        public HttpClientRequestConsumerCollectionsBarcode(
            INetworkAndHttpClient<ConsumerCollectionsBarcodeResponseModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel) { }

        public void StartRequest_GetBarcodes(string itemBarcodeId)
        {
            // The identifier travels as the single itemBarcodeId entry of a dictionary, so the
            // body carries exactly one property.
            requestBody = JsonHelper.Serialize(new Dictionary<string, string>
            {
                { "itemBarcodeId", itemBarcodeId }
            });
            url = ConsumerCollectionsBarcodeUrl.Get();
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var request = new HttpRequestMessage()
            {
                Method = HttpMethod.Post,
                RequestUri = new System.Uri(url),
                Content = new StringContent(requestBody, Encoding.UTF8, applicationJson)
            };
            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // The token is recorded under the token type key, so the base class prints "***" in
            // place of its value.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var response = Newtonsoft.Json.JsonConvert.DeserializeObject<ConsumerCollectionsBarcodeResponseModel>(responseString);
            // A body that deserializes to null is reported as a failure with no status and empty
            // code and description.
            if (response == null)
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty, string.Empty);
            else
                iNetworkAndHttpClient.Success(response);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var errorResponseModel= Newtonsoft.Json.JsonConvert.DeserializeObject<ConsumerCollectionsErrorResponseModel<ApiError>>(responseString);
            var apiError = errorResponseModel?.Errors?.FirstOrDefault();
            // Both code and description come from the first listed error only. A missing model or
            // an empty list passes nulls.
            ReturnFailedNetworkByErrorCode(httpStatusCode, apiError?.ErrorCode,apiError?.ErrorDescription);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode, string errorDescription)
        {
            NetworkError networkError = NetworkRequestHelper.GetConsumerCollectionsErrorMessage(httpStatusCode, errorCode);
            // For a 400 with this one error code, the server's description is shown verbatim in
            // place of the helper's message. Any other status or code keeps the helper's message.
            if(httpStatusCode == HttpStatusCodeType.BadRequest_400 && errorCode == "E1453")
            {
                networkError.Message = errorDescription;
            }
            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
