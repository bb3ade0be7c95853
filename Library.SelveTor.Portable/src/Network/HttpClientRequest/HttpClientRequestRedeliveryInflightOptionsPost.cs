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
    /// Post:  the delivery option chosen for a mail piece (a neighbour, a safe place, an office or
    /// another address)
    /// </summary>
    public class HttpClientRequestRedeliveryInflightOptionsPost : HttpClientRequestBase<RedeliveryInflightOptionsPostModel>
    {
        /// <summary>
        /// The base gets the POST variant of the delivery-change message, matching the method sent
        /// below.
        /// </summary>
        public HttpClientRequestRedeliveryInflightOptionsPost(INetworkAndHttpClient<RedeliveryInflightOptionsPostModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetRedeliveryInflightErrorMessage(HttpMethod.Post), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        /// <summary>
        /// The options that do not apply to the chosen kind (the address or the safe place) are
        /// passed as null and sent as null.
        /// </summary>
        public void StartRequestOptionsPost(string mailpieceId, string postcode, RIOptionsPostOptionDetails optionDetails,
            RIOptionsPostAddress address, RIOptionsPostSafeplaceDetails safeplace)
        {
            // The body is serialized here, once, and the message only reads the string. Null
            // options stay in the JSON as null, as the summary above describes.
            body = JsonConvert.SerializeObject(RedeliveryInflightOptionsBodyModel.CreateModel(mailpieceId, postcode, optionDetails, address, safeplace));
            // Only the mail piece id goes into the URL. The postcode travels in the body.
            url = RedeliveryInflightUrl.RedeliveryOptionsSubmit(mailpieceId);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // StringContent sets the Content-Type to JSON with a UTF-8 charset. Accept is set
            // separately, on the request headers.
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var submitted = JsonConvert.DeserializeObject<RedeliveryInflightOptionsPostModel>(responseString);

            // Any non-null reply counts as success here. Unlike the GET requests, this one does
            // not require mail pieces.
            if (submitted != null)
            {
                iNetworkAndHttpClient.Success(submitted);
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseApiErrorModel = JsonHelper.Deserialize<ApiErrorModel>(responseString);

            if (responseApiErrorModel != null && responseApiErrorModel.Errors.Count > 0)
            {
                // The first error is paired with POST, so the user sees the submit wording rather
                // than the lookup wording.
                iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetRedeliveryInflightErrorMessage(HttpMethod.Post, responseApiErrorModel.Errors[0].Code, responseApiErrorModel.Errors[0].Description));
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }
    }
}
