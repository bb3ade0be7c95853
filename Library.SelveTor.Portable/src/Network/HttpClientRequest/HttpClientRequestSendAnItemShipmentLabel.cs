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

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Downloads the postage label PDF of one shipment, or of several whose identifiers are joined
    /// with ';'.
    /// </summary>
    public class HttpClientRequestSendAnItemShipmentLabel
    : HttpClientRequestBinaryBase<SendAnItemShipmentLabelModel>
    {
        public HttpClientRequestSendAnItemShipmentLabel(INetworkAndHttpClient<SendAnItemShipmentLabelModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetSendAnItemErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        /// <summary>
        /// The identifier goes to the URL builder as given, including any ';' joining several
        /// shipments.
        /// </summary>
        public void StartShipmentLabel(string shipmentIdentifier)
        {
            this.url = SendAnItemUrl.GetShipmentLabels(shipmentIdentifier);

            this.StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri(url),
            };

            // The reply is a PDF, not JSON, so Accept asks for application/pdf.
            request.Headers.Add(accept, "application/pdf");
            // Every header is added twice: once to the request and once to the base's headers
            // collection. Keep the two in step when adding or removing one.
            headers.Add(accept, "application/pdf");

            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            // In headers the token is stored under the token type as key, while the request sends
            // it as Authorization.
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        /// <summary>
        /// Any successful body is passed on, including an empty one. Its length is not checked.
        /// </summary>
        protected override void GetResponseBinaryOK(byte[] binaryData)
        {
            // The bytes are passed on as received, like the proof of posting download.
            iNetworkAndHttpClient.Success(new SendAnItemShipmentLabelModel { PdfBinaryData = binaryData });
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // The body is not parsed on failure; the status alone picks the error.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetSendAnItemErrorMessage(httpStatusCode, string.Empty));
        }

        #endregion
    }
}
