using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Enums;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.HttpHelper;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Http Request تفاصيل العنوان
    /// </summary>
    public class HttpClientRequestParcelPostboxAddressLookup : HttpClientRequestBase<ParcelPostboxAddressModel>
    {
        #region Constructor
        /// <summary>
        /// Http Request تفاصيل العنوان
        /// </summary>
        /// <param name="iNetworkAndHttpClient"></param>
        /// <param name="httpHelperModel"></param>
        public HttpClientRequestParcelPostboxAddressLookup(INetworkAndHttpClient<ParcelPostboxAddressModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetProofOfPostingErrorMessage(null, null), iNetworkAndHttpClient, httpHelperModel)
        {

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The barcode goes straight into the URL builder, so an empty or null barcode is only
        /// caught by the server's reply.
        /// </summary>
        public void StartRequestParcelPostboxAddressLookup(string parcelPostboxBarcode)
        {
            // Get Requests لعمل HttpClient إنشاء
            url = ProofOfPostingUrl.GetParcelPostboxAddress(parcelPostboxBarcode);
            StartRequest(true);
        }
        #endregion

        #region Base Methods
        /// <summary>
        /// Create Http Response Message
        /// </summary>
        /// <returns></returns>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // No Authorization header is added here, unlike the postman request; only the client
            // id identifies the caller.
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            return httpClient.SendAsync(request, cancellationToken);
        }

        /// <summary>
        /// Response HttpStatusCode نتيجة
        /// </summary>
        protected override void GetResponseStringOK(string responseString)
        {
            //Convert Json to ViewModel
            ParcelPostboxAddressModel model = JsonHelper.Deserialize<ParcelPostboxAddressModel>(responseString);
            // An unparsable OK body is reported with NoStatus and an empty code, which differs
            // from the null code passed on the failed-status path.
            if (model == null)
            {
                // Response error Code and Description Failed api
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(model);
            }
        }

        /// <summary>
        /// 2لن تساوي 200 عندما تكون الإجابة
        /// <para>
        /// Response Status Code
        /// </para>
        /// </summary>
        /// <param name="httpStatusCode"></param>
        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            //Convert Json error to ViewModel
            ProofOfPostingErrorModel model = JsonHelper.Deserialize<ProofOfPostingErrorModel>(responseString);

            // Response error Code and Description Failed api
            ReturnFailedNetworkByErrorCode(httpStatusCode, model?.ErrorCode);
        }

        /// <summary>
        /// Response error Code and Description Failed api
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            // The default message passed to the base constructor comes from the same helper with
            // null arguments, so both failure routes share one source of text.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetProofOfPostingErrorMessage(httpStatusCode, errorCode));
        }
        #endregion
    }
}
