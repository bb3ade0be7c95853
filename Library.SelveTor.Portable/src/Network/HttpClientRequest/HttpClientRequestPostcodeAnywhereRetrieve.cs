/*
 * Fetches the full details of one address by id with a GET request and reports the first returned
 * record to the INetworkAndHttpClient callback as a success or a failure. The optional list of
 * extra field names affects both the request and the reply. StartRetrieve passes it into the URL
 * builder, and ParseJson uses it to choose which JSON shape to expect. Both response handlers go
 * through ParseJson and judge only the first record: a blank Error on that record means success,
 * anything else means failure.
 */
using System.Collections.Generic;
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
    public class HttpClientRequestPostcodeAnywhereRetrieve : HttpClientRequestBase<PostcodeAnywhereRetrieveModel>
    {
        /// <summary>
        /// The field is readonly, so the list given at construction decides both the URL and, in
        /// ParseJson, the shape of the reply; ParseJson treats null and empty alike.
        /// </summary>
        private readonly IList<PostcodeAnywhereRetrieveFieldName> _extraFieldNames;

        public HttpClientRequestPostcodeAnywhereRetrieve(
            INetworkAndHttpClient<PostcodeAnywhereRetrieveModel> iNetworkAndHttpClient,
            HttpHelperModel httpHelperModel,
            string clientKey, IList<PostcodeAnywhereRetrieveFieldName> extraFieldNames = null) :
            base(NetworkRequestHelper.GetPostcodeAnywhereMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
            this.clientKey = clientKey;
            _extraFieldNames = extraFieldNames;
        }

        public void StartRetrieve(string id)
        {
            // url is set before StartRequest because CreateHttpResponseMessage reads it to build
            // the GET request.
            url = FindAddressPostcodeUrl.GetRetrieveUrl(clientKey, id, _extraFieldNames);
            StartRequest();
        }

        protected override System.Threading.Tasks.Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new System.Uri(url),
            };

            return httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var postcodeAnywhereRetrieveModeles = ParseJson(responseString);
            // These checks guard the parse result. A null result, an empty list or a null first
            // entry all end in a failure with an empty code.
            if (postcodeAnywhereRetrieveModeles != null && postcodeAnywhereRetrieveModeles.Count > 0 && postcodeAnywhereRetrieveModeles[0] != null)
            {
                var postcodeAnywhereRetrieveModel = postcodeAnywhereRetrieveModeles[0];
                if (string.IsNullOrWhiteSpace(postcodeAnywhereRetrieveModel.Error))
                {
                    iNetworkAndHttpClient.Success(postcodeAnywhereRetrieveModel);
                }
                else
                {
                    ReturnFailedNetworkByErrorCode(postcodeAnywhereRetrieveModel.Error);
                }
            }
            else
            {
                ReturnFailedNetworkByErrorCode(string.Empty);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var postcodeAnywhereRetrieveModeles = ParseJson(responseString);
            if (postcodeAnywhereRetrieveModeles != null && postcodeAnywhereRetrieveModeles.Count > 0 && postcodeAnywhereRetrieveModeles[0] != null)
            {
                var postcodeAnywhereRetrieveModel = postcodeAnywhereRetrieveModeles[0];
                if (string.IsNullOrWhiteSpace(postcodeAnywhereRetrieveModel.Error))
                {
                    // The status already marks a failure, so a record without error text still
                    // fails, with an empty code.
                    ReturnFailedNetworkByErrorCode(string.Empty);
                }
                else
                {
                    ReturnFailedNetworkByErrorCode(postcodeAnywhereRetrieveModel.Error);
                }
            }
            else
            {
                ReturnFailedNetworkByErrorCode(string.Empty);
            }
        }

        private void ReturnFailedNetworkByErrorCode(string errorCode)
        {
            // Passes false as the second helper argument, where the capture request passes true.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetPostcodeAnywhereMessage(errorCode, false));
        }

        private IList<PostcodeAnywhereRetrieveModel> ParseJson(string json)
        {
            // When extra fields were requested, the reply is read as a wrapper object and its
            // Items list is returned; ?. gives null if the whole body deserializes to null.
            // Otherwise the body is read as a bare JSON array of records. For example, with
            // extraFieldNames null the code goes straight to the list form.
            if (_extraFieldNames != null && _extraFieldNames.Count > 0)
                return JsonConvert.DeserializeObject<PostcodeAnywhereRetrieveModelExtended>(json)?.Items;

            return JsonConvert.DeserializeObject<List<PostcodeAnywhereRetrieveModel>>(json);
        }
    }
}
