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
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils.PennyBlack;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Links a scanned stamp to the video message chosen for it, for the signed-in user.
    /// </summary>
    public class HttpClientRequestPennyBlackMap : HttpClientRequestBase<PennyBlackMapModel>
    {
        /// <summary>
        /// The number the content service knows Android by, the same as the app's platform number.
        /// </summary>
        private const int AndroidPlatform = 1;

        public HttpClientRequestPennyBlackMap(INetworkAndHttpClient<PennyBlackMapModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestMap(string mediaId, PBBarcodeParser barcodeParser, string userGuid, string userEmail)
        {
            // The media id and platform go into the URL, while the barcode and user travel in the
            // JSON body.
            url = PennyBlackUrl.GetMediaMap(mediaId, AndroidPlatform);
            // A null parser sends a null barcode instead of throwing.
            body = JsonConvert.SerializeObject(new PennyBlackMapRequest { Barcode = barcodeParser?.Barcode, UserGuid = userGuid, Username = userEmail });
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // Headers are set only on the request here and are not recorded in the base's headers
            // collection.
            request = new HttpRequestMessage { Method = HttpMethod.Post, RequestUri = new Uri(url), Content = new StringContent(body, Encoding.UTF8, applicationJson) };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // Guests send their anonymous token; signed-in users are known by the body.
            if (!string.IsNullOrEmpty(httpHelperModel.AccessToken))
            {
                // A null or empty token means no Authorization header is sent.
                request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // JsonConvert gives null for an empty body or the literal null, and that is reported
            // as a failure.
            var map = JsonConvert.DeserializeObject<PennyBlackMapModel>(responseString);

            if (map != null)
            {
                iNetworkAndHttpClient.Success(map);
            }
            else
            {
                // The reply had a success status but no usable content, so there is no status code
                // to report.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        /// <summary>
        /// The stamp and the user the chosen video is linked for.
        /// </summary>
        private class PennyBlackMapRequest
        {
            [JsonProperty(PropertyName = "barcode")]
            public string Barcode { get; set; }

            [JsonProperty(PropertyName = "userGuid")]
            public string UserGuid { get; set; }

            /// <summary>
            /// The user's email is sent under the key "username".
            /// </summary>
            [JsonProperty(PropertyName = "username")]
            public string Username { get; set; }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The error body is not read. The status code alone picks the message, through the
            // anonymous login error mapper.
            iNetworkAndHttpClient.FailedNetwork(new AnonLoginApiErrorMapper().GetNetworkErrorModel(httpStatusCode));
        }
    }
}
