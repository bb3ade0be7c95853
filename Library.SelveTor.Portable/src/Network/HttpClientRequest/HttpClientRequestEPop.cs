/*
 * Downloads a proof-of-posting document as raw bytes and returns it wrapped in an EpopModel. The
 * class derives from the binary request base, so a successful reply arrives in GetResponseBinaryOK
 * as a byte array rather than a string. A failed reply still arrives as text and is parsed as a
 * single ProofOfPostingErrorModel. The access token is sent in a header named by accessTokenName
 * instead of in the Authorization header.
 */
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
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestEPop
    : HttpClientRequestBinaryBase<EpopModel>
    {
        /// <summary>
        /// The base receives a message from GetProofOfPostingErrorMessage built with a null status
        /// and a null code, evaluated once at construction.
        /// </summary>
        public HttpClientRequestEPop(INetworkAndHttpClient<EpopModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetProofOfPostingErrorMessage(null, null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        #region request

        public void StartRequestEpop(string referenceNumber, string parcelPostboxBarcode) {
            // A null barcode becomes an empty string before the URL is built, so only the
            // reference number has to be supplied.
            this.url = ProofOfPostingUrl.GetEpop(referenceNumber, parcelPostboxBarcode ?? string.Empty);

            // Called without the true argument that the consumer collection requests pass.
            this.StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // Assigned to the inherited request field rather than to a local variable.
            request = new HttpRequestMessage {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri (url),
            };

            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add (xIbmClientId, httpHelperModel.XIbmClientIdKey);

            // The raw token goes under the accessTokenName header with no TokenType prefix.
            request.Headers.Add (accessTokenName, httpHelperModel.AccessToken);
            headers.Add (accessTokenName, httpHelperModel.AccessToken);

            return httpClient.SendAsync(request, cancellationToken);
        }

        #endregion

        #region response

        protected override void GetResponseBinaryOK(byte[] binaryData)
        {
            // The bytes are stored as received, with no check of their content.
            var responseModel = new EpopModel () { PdfBinaryData = binaryData };
            iNetworkAndHttpClient.Success(responseModel); 
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var responseModel = JsonConvert.DeserializeObject<ProofOfPostingErrorModel>(responseString);
            // The error body holds one error code rather than a list; a null model passes a null
            // code.
            ReturnFailedNetworkByErrorCode(httpStatusCode, responseModel?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetProofOfPostingErrorMessage(httpStatusCode, errorCode));
        }
        #endregion
    }
}
