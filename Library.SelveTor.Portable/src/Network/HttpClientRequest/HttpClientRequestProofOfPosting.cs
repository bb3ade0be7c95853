/*
 * Looks up a parcel postbox location from a barcode with a GET request that carries a JSON Accept
 * header and a client id header. StartRequestProofOfPosting sets url and calls StartRequest, and
 * CreateHttpResponseMessage builds the request from that url. A parsed success body goes to the
 * callback's Success method. Every failure is turned into a message built from the HTTP status and
 * an optional error code.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;
using System.Net.Http;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestProofOfPosting : HttpClientRequestBase<ProofOfPostingModel>
    {
        public HttpClientRequestProofOfPosting(
            INetworkAndHttpClient<ProofOfPostingModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel) :
            base(NetworkRequestHelper.GetProofOfPostingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestProofOfPosting(string parcelPostboxBarcode)
        {
            url = ProofOfPostingUrl.GetParcelPostboxLocation(parcelPostboxBarcode);
            StartRequest();
        }

        protected override System.Threading.Tasks.Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri(url),
            };

            // Each header is written both to the request itself and to the inherited headers
            // collection.
            httpRequestMessage.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            // The client id value comes from the HttpHelperModel given to the constructor.
            httpRequestMessage.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            return httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var proofOfPostingModel = JsonConvert.DeserializeObject<ProofOfPostingModel>(responseString);

            // A body that deserializes to null, such as the literal text null, is reported as a
            // failure with NoStatus and an empty code.
            if (proofOfPostingModel == null)
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            else
                iNetworkAndHttpClient.Success(proofOfPostingModel);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var proofOfPostingErrorModel = JsonConvert.DeserializeObject<ProofOfPostingErrorModel>(responseString);
            // If the error body parses to null, the ?. operator passes a null error code to the
            // helper along with the status.
            ReturnFailedNetworkByErrorCode(httpStatusCode, proofOfPostingErrorModel?.ErrorCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetProofOfPostingErrorMessage(httpStatusCode, errorCode));
        }
    }
}
