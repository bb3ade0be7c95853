using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Post:  books a redelivery and gives back its reference
    /// </summary>
    public class HttpClientRequestRedeliverySchedule : HttpClientRequestBase<RedeliveryScheduleRequestModel>
    {
        /// <summary>
        /// Null is passed as the base message. The failures here use the plain redelivery messages,
        /// not the in-flight ones.
        /// </summary>
        public HttpClientRequestRedeliverySchedule(INetworkAndHttpClient<RedeliveryScheduleRequestModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestSchedule(RedeliveryRequestModel model)
        {
            // The whole model is serialized as it is, before the URL is set and the request
            // started.
            body = JsonConvert.SerializeObject(model);
            url = RedeliveryUrl.GetRedeliverySchedule();
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            // TokenType must be non-empty, because AuthenticationHeaderValue rejects a null or
            // empty scheme.
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var booking = JsonConvert.DeserializeObject<RedeliveryScheduleRequestModel>(responseString);

            // A booking without a reference cannot be shown to the user, so it counts as failed.
            if (!string.IsNullOrEmpty(booking?.RedeliveryReference))
            {
                iNetworkAndHttpClient.Success(booking);
            }
            else
            {
                // The HTTP call succeeded but the booking has no usable reference, so the failure
                // carries no status.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseApiErrorModel = JsonHelper.Deserialize<ApiErrorModel>(responseString);

            if (responseApiErrorModel != null && responseApiErrorModel.Errors.Count > 0)
            {
                // The message comes from GetRedeliveryErrorMessage paired with POST, built from
                // the first reported error only.
                iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetRedeliveryErrorMessage(HttpMethod.Post, responseApiErrorModel.Errors[0].Code, responseApiErrorModel.Errors[0].Description));
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }
    }
}
