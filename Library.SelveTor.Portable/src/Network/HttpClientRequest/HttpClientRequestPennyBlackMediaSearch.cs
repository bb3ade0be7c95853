using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils.PennyBlack;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Looks up the video message of a scanned stamp for the signed-in user, or for a recipient
    /// when no stamp was read.
    /// </summary>
    public class HttpClientRequestPennyBlackMediaSearch : HttpClientRequestBase<PennyBlackMediaSearchModel>
    {
        /// <summary>
        /// The number the content service knows Android by, the same as the app's platform number.
        /// </summary>
        private const int AndroidPlatform = 1;

        public HttpClientRequestPennyBlackMediaSearch(INetworkAndHttpClient<PennyBlackMediaSearchModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestMediaSearch(PBBarcodeParser barcodeParser, string userGuid, string userEmail)
        {
            // Null user values become empty strings first, since Uri.EscapeDataString throws on
            // null. The parser goes to PennyBlackUrl as is.
            url = PennyBlackUrl.GetMediaSearch(barcodeParser, Uri.EscapeDataString(userGuid ?? string.Empty), Uri.EscapeDataString(userEmail ?? string.Empty), AndroidPlatform);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // A GET with no body, so the URL carries everything the search needs.
            request = new HttpRequestMessage { Method = HttpMethod.Get, RequestUri = new Uri(url) };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // Guests send their anonymous token; signed-in users are known by the query alone.
            if (!string.IsNullOrEmpty(httpHelperModel.AccessToken))
            {
                // Left off when the token is null or empty.
                request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // An empty body or the literal null reads as null and ends in the failure branch.
            var media = JsonConvert.DeserializeObject<PennyBlackMediaSearchModel>(responseString);

            if (media != null)
            {
                iNetworkAndHttpClient.Success(media);
            }
            else
            {
                // The reply had a success status but no usable content, so no status code is
                // passed.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // Only the status code decides the message, and the error body is ignored.
            iNetworkAndHttpClient.FailedNetwork(new AnonLoginApiErrorMapper().GetNetworkErrorModel(httpStatusCode));
        }
    }
}
