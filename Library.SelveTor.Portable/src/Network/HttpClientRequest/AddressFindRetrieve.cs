/*
 * Fetches the full details of one address by id and hands the first returned item to an
 * INetworkAndHttpClient<AddressModel> callback. The constructor fixes an optional list of extra
 * field formats that StartRetrieve folds into the URL, and CreateHttpResponseMessage then sends a
 * GET with the origin and client credential headers. A body that cannot be parsed, or that has no
 * items, becomes a FailedNetwork call with the helper's default message. A non-OK status is mapped
 * from the first API error code, or falls back to a generic failure.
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
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class AddressFindRetrieve : HttpClientRequestBase<AddressModel>
    {
        /// <summary>
        /// May be null when the caller wants no extra fields; it is passed to the URL builder
        /// unchanged.
        /// </summary>
        private readonly IList<AddressFindFieldFormat> _extraFieldNames;

        public AddressFindRetrieve(INetworkAndHttpClient<AddressModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel, IList<AddressFindFieldFormat> extraFieldNames = null)
            :
            base(NetworkRequestHelper.GetAddressFindMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
            _extraFieldNames = extraFieldNames;
        }

        public void StartRetrieve(string id)
        {
            // Sets the shared url field that CreateHttpResponseMessage reads, so it has to come
            // before StartRequest.
            url = FindAddressPostcodeUrl.GetRetrieveUrl(id, _extraFieldNames);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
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
            var findAddressRetrieve = JsonHelper.Deserialize<AddressFindRetrieveModel>(responseString);

            // The checks run left to right, so a null parse result stops before Items is read, and
            // an empty list stops before index 0 is read.
            if (findAddressRetrieve != null
                && findAddressRetrieve.Items.Count > 0
                && findAddressRetrieve.Items[0] != null)
            {
                // Any items after the first are dropped.
                iNetworkAndHttpClient.Success(findAddressRetrieve.Items[0]);
            }
            else
            {
                ReturnFailedNetworkByErrorCode();
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var response = JsonHelper.Deserialize<ApiErrorModel>(responseString);
            if (response != null && response.Errors.Count > 0)
            {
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
