/*
 * Submits shipment data as a JSON POST and turns the reply into a success or failure callback on
 * the injected listener. StartRequest_SubmitShipments stores the serialized body and the target
 * URL in inherited fields before it calls StartRequest. CreateHttpResponseMessage reads those same
 * fields when it builds the message, so both must be set first. A body that deserializes to the
 * expected model goes to Success. A null result or a non-success status goes to FailedNetwork,
 * with an error from NetworkRequestHelper.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestSendAnItemShipments : HttpClientRequestBase<SendAnItemShipmentsCreateResponseModel>
    {
        public HttpClientRequestSendAnItemShipments(INetworkAndHttpClient<SendAnItemShipmentsCreateResponseModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetSendAnItemErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequest_SubmitShipments(SendAnItemShipmentsRequestModel model)
        {
            body = JsonHelper.Serialize(model);
            url = SendAnItemUrl.GetShipmentsUrl();
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new System.Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };

            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);

            // The authorization scheme and credentials come from TokenType and AccessToken on the
            // shared HttpHelperModel, and they are read each time a message is built.
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var data = JsonHelper.Deserialize<SendAnItemShipmentsCreateResponseModel>(responseString);
            // If deserialization yields null, the failure path runs with NoStatus and an empty
            // error code, so Success never receives null.
            if (data == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
                return;
            }

            iNetworkAndHttpClient.Success(data);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {            
            // The response body is not read here; the failure message depends only on the status
            // code, with an empty error code.
            ReturnFailedNetworkByErrorCode(httpStatusCode, string.Empty);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            var networkError = NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, errorCode);            
            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
