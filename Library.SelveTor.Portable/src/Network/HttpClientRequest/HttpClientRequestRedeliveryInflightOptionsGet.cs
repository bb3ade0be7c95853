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
    /// Get:  the delivery options of a mail piece for the postcode it goes to
    /// </summary>
    public class HttpClientRequestRedeliveryInflightOptionsGet : HttpClientRequestBase<RedeliveryInflightOptionsModel>
    {
        /// <summary>
        /// The base gets the generic GET delivery-change message; the failure paths build their own
        /// message from the reply.
        /// </summary>
        public HttpClientRequestRedeliveryInflightOptionsGet(INetworkAndHttpClient<RedeliveryInflightOptionsModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetRedeliveryInflightErrorMessage(HttpMethod.Get), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestOptionsGet(string referenceNumber, string postcode)
        {
            // The postcode is escaped because it goes into the URL, for example "AB1 2CD" becomes
            // "AB1%202CD". A null postcode becomes empty, since Uri.EscapeDataString throws on
            // null.
            url = RedeliveryInflightUrl.RedeliveryOptions(referenceNumber, Uri.EscapeDataString(postcode ?? string.Empty));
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
            var options = JsonConvert.DeserializeObject<RedeliveryInflightOptionsModel>(responseString);

            // A reply without its mail piece has no options to offer, so it is a failure.
            if (options?.MailPieces != null)
            {
                iNetworkAndHttpClient.Success(options);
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
                // The code and description of the first error are paired with GET, the method this
                // request uses.
                iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetRedeliveryInflightErrorMessage(HttpMethod.Get, responseApiErrorModel.Errors[0].Code, responseApiErrorModel.Errors[0].Description));
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }
    }
}
