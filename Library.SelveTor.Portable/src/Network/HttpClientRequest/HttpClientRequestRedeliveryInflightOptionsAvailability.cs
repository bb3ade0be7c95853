using System;
using System.Net.Http;
using System.Net.Http.Headers;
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
    /// Get:  whether the delivery of a mail piece can still be changed
    /// </summary>
    public class HttpClientRequestRedeliveryInflightOptionsAvailability : HttpClientRequestBase<RedeliveryInflightOptionsAvailabilityModel>
    {
        /// <summary>
        /// The base gets the generic GET delivery-change message; the failure paths below build a
        /// more specific one from the reply where they can.
        /// </summary>
        public HttpClientRequestRedeliveryInflightOptionsAvailability(INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetRedeliveryInflightErrorMessage(HttpMethod.Get), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestOptionsAvailability(string referenceNumber)
        {
            url = RedeliveryInflightUrl.RedeliveryOptionsAvailability(referenceNumber);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage { Method = HttpMethod.Get, RequestUri = new Uri(url) };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            // TokenType must be non-empty, because AuthenticationHeaderValue rejects a null or
            // empty scheme.
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // A null result, such as a body holding the JSON literal null, takes the failure
            // branch through the ?. check below.
            var availability = JsonConvert.DeserializeObject<RedeliveryInflightOptionsAvailabilityModel>(responseString);

            // A reply without its mail piece says nothing about availability, so it is a failure.
            if (availability?.MailPieces != null)
            {
                iNetworkAndHttpClient.Success(availability);
            }
            else
            {
                // The HTTP call itself succeeded, so the failure carries no status and no
                // anonymous token type.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseApiErrorModel = JsonHelper.Deserialize<ApiErrorModel>(responseString);

            // Only the first error is reported, as in the other delivery change requests.
            if (responseApiErrorModel != null && responseApiErrorModel.Errors.Count > 0)
            {
                // Only the code and description of the first error reach the message builder,
                // paired with GET.
                iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetRedeliveryInflightErrorMessage(HttpMethod.Get, responseApiErrorModel.Errors[0].Code, responseApiErrorModel.Errors[0].Description));
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }
    }
}
