using System.Net.Http.Headers;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel.Errors;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Lists the videos a sender can add to an item of the stamp's campaign.
    /// </summary>
    public class HttpClientRequestPennyBlackMedias : HttpClientRequestBase<PennyBlackMediasModel>
    {
        /// <summary>
        /// The number the content service knows Android by, the same as the app's platform number.
        /// </summary>
        private const int AndroidPlatform = 1;

        public HttpClientRequestPennyBlackMedias(INetworkAndHttpClient<PennyBlackMediasModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestMedias(string campaignId)
        {
            // The campaign id goes into the address, so it is escaped first; a null id becomes an
            // empty one, since Uri.EscapeDataString throws on null.
            url = PennyBlackUrl.GetMedias(Uri.EscapeDataString(campaignId ?? string.Empty), AndroidPlatform);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage { Method = HttpMethod.Get, RequestUri = new Uri(url) };
            request.Headers.Add(accept, applicationJson);
            // The client id header goes on every request, whether or not there is an access token.
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // Guests send their anonymous token; signed-in users are known by the client id.
            if (!string.IsNullOrEmpty(httpHelperModel.AccessToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var medias = JsonConvert.DeserializeObject<PennyBlackMediasModel>(responseString);

            // An empty list of medias still counts as a success. A body without the list, or an
            // empty body that Newtonsoft reads as null, goes to the something-went-wrong failure.
            if (medias?.Medias != null)
            {
                iNetworkAndHttpClient.Success(medias);
            }
            else
            {
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // Failed status codes are turned into the user's error by the anonymous login mapper;
            // the response body is not read.
            iNetworkAndHttpClient.FailedNetwork(new AnonLoginApiErrorMapper().GetNetworkErrorModel(httpStatusCode));
        }
    }
}
