using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Geocodes a postcode, or reverse geocodes a point, for the services near you search. Every
    /// failure is reported with the AddressyError code, which the services near you errors map to
    /// their own message.
    /// </summary>
    public class HttpClientRequestAddressy : HttpClientRequestBase<AddressyModel>
    {
        public static readonly string AddressyError = "Addressy";

        public HttpClientRequestAddressy(INetworkAndHttpClient<AddressyModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel, string clientKey)
            : base(NetworkRequestHelper.GetHttpCodeErrorMessageServicesNearYou(null, AddressyError), iNetworkAndHttpClient, httpHelperModel)
        {
            // Both start methods build their URL from the key.
            this.clientKey = clientKey;
        }

        public void StartGeocode(string postcode)
        {
            url = AddressyUrl.GetUrl(clientKey, postcode);
            StartRequest(true);
        }

        public void StartReverseGeocode(double lat, double lng)
        {
            url = AddressyUrl.GetUrl(clientKey, lat, lng);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var message = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            message.Headers.Add(accept, applicationJson);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var addressyModel = JsonHelper.Deserialize<AddressyModel>(responseString);

            // The service reports its errors inside the first item, so success needs at least one
            // item and no error text on it.
            if (addressyModel != null && addressyModel.Items.Count > 0 && string.IsNullOrWhiteSpace(addressyModel.Items[0].Error))
            {
                iNetworkAndHttpClient.Success(addressyModel);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            ReturnFailedNetworkByErrorCode(httpStatusCode);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetHttpCodeErrorMessageServicesNearYou(httpStatusCode, AddressyError));
        }
    }
}
