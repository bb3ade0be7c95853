/*
 * Sends address-capture lookups as GET requests and turns the JSON reply into a success or a
 * failure for the supplied INetworkAndHttpClient callback. A caller picks one of two entry points,
 * free text or a container id. Each one writes the url field from the stored client key and then
 * calls StartRequest, and CreateHttpResponseMessage builds its request from that url. Both
 * response handlers deserialize the same PostcodeAnywhereCaptureModel and read only the first
 * item's Error, so success needs a parsed body, at least one item and a blank first error.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.PostcodeAnywhere;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;
using System.Net.Http;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestPostcodeAnywhereCapture : HttpClientRequestBase<PostcodeAnywhereCaptureModel>
    {
        public HttpClientRequestPostcodeAnywhereCapture(
            INetworkAndHttpClient<PostcodeAnywhereCaptureModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel, string clientKey) :
            base(NetworkRequestHelper.GetPostcodeAnywhereMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
            // clientKey is inherited rather than declared here; it is stored because both Start
            // methods put it into every URL they build.
            this.clientKey = clientKey;
        }

        public void StartCaptureText(string address)
        {
            // This overwrites url, so each call replaces the target of the one before it.
            // StartRequest follows because the request is built from this field.
            url = FindAddressPostcodeUrl.GetCaptureTextUrl(clientKey, address);
            StartRequest();
        }

        public void StartCaptureContainer(string containerId)
        {
            url = FindAddressPostcodeUrl.GetCaptureContainerUrl(clientKey, containerId);
            StartRequest();
        }

        protected override System.Threading.Tasks.Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri(url),
            };

            // The inherited cancellation token is passed to SendAsync so the send can be
            // cancelled.
            return httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var postcodeAnywhereCaptureModel = JsonConvert.DeserializeObject<PostcodeAnywhereCaptureModel>(responseString);

            if (postcodeAnywhereCaptureModel != null)
            {
                if (postcodeAnywhereCaptureModel.Items.Count > 0)
                {
                    // Only the first item's Error decides the outcome. If that item has error
                    // text, the whole reply fails with that text as the error code, even when
                    // other items are present.
                    if (string.IsNullOrWhiteSpace(postcodeAnywhereCaptureModel.Items[0].Error))
                    {
                        iNetworkAndHttpClient.Success(postcodeAnywhereCaptureModel);
                    }
                    else
                    {
                        ReturnFailedNetworkByErrorCode(postcodeAnywhereCaptureModel.Items[0].Error);
                    }
                }
                else
                {
                    // An empty Items list is reported with the code "0"; for example, a reply of
                    // {"Items":[]} ends here.
                    ReturnFailedNetworkByErrorCode(0.ToString());
                }
            }
            else
            {
                ReturnFailedNetworkByErrorCode(string.Empty);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var postcodeAnywhereCaptureModel = JsonConvert.DeserializeObject<PostcodeAnywhereCaptureModel>(responseString);

            if (postcodeAnywhereCaptureModel != null)
            {
                if (postcodeAnywhereCaptureModel.Items.Count > 0)
                {
                    if (string.IsNullOrWhiteSpace(postcodeAnywhereCaptureModel.Items[0].Error))
                    {
                        // The status already marks a failure, so a first item with no error text
                        // still fails, but with an empty code.
                        ReturnFailedNetworkByErrorCode(string.Empty);
                    }
                    else
                    {
                        ReturnFailedNetworkByErrorCode(postcodeAnywhereCaptureModel.Items[0].Error);
                    }
                }
                else
                {
                    ReturnFailedNetworkByErrorCode(0.ToString());
                }
            }
            else
            {
                ReturnFailedNetworkByErrorCode(string.Empty);
            }
        }

        private void ReturnFailedNetworkByErrorCode(string errorCode)
        {
            // Passes true as the second helper argument, where the retrieve request passes false.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetPostcodeAnywhereMessage(errorCode, true));
        }
    }
}
