/*
 * Wraps an address lookup endpoint in a request object that reports to an
 * INetworkAndHttpClient<AddressFindCaptureModel> callback. A caller picks one of two entry points,
 * free text or a container id, and each stores a URL in the shared url field and starts the
 * request. CreateHttpResponseMessage then builds a GET for that URL with the origin and client
 * credential headers. The two response overrides turn the outcome into a Success or FailedNetwork
 * call, or a fallback failure, and both failure paths build their message through the same helper.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class AddressFindCapture : HttpClientRequestBase<AddressFindCaptureModel>
    {
        public AddressFindCapture(INetworkAndHttpClient<AddressFindCaptureModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            :
            base(NetworkRequestHelper.GetAddressFindMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartCaptureText(string address) // Use this method to search for an address via free text input.
        {
            // url is shared with CreateHttpResponseMessage, so it must be set before StartRequest
            // runs.
            url = FindAddressPostcodeUrl.GetCaptureTextUrl(address);
            StartRequest(true);
        }

        public void StartCaptureContainer(string containerId) // Use this method when you drill into the Containers.
        {
            url = FindAddressPostcodeUrl.GetCaptureContainerUrl(containerId);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // A new request message is built on every send, so a second search does not carry over
            // headers from the first.
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri(url)
            };

            request.Headers.Add(origin, httpHelperModel.Origin);

            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(xIbmClientSecret, httpHelperModel.XIbmClientSecretKey);

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var response = JsonHelper.Deserialize<AddressFindCaptureModel>(responseString);
            if (response != null)
            {
                // A parsed reply with no items is reported as a failure with NoStatus rather than
                // as an empty success, so Success is only reached with at least one item.
                if (response.Items.Count > 0)
                {
                    iNetworkAndHttpClient.Success(response);
                }
                else
                {
                    ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus);
                }
            }
            else
            {
                // Both arguments stay null here, which gives the same message the constructor
                // passes to the base class.
                ReturnFailedNetworkByErrorCode();
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var response = JsonHelper.Deserialize<ApiErrorModel>(responseString);
            if (response != null && response.Errors.Count > 0)
            {
                // Only the first error code is passed on; for example, a 400 reply listing two
                // errors reports the 400 status with the first error's Code.
                ReturnFailedNetworkByErrorCode(httpStatusCode, response.Errors[0].Code);
            }
            else
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetAddressFindMessage(httpStatusCode, errorCode));
        }
    }
}
