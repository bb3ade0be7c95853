using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using System.Net.Http;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Enums;
using System;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.MyInfo;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Http Request العائد إلى
    /// </summary>
    public class HttpClientRequestLocalPostie : HttpClientRequestBase<LocalPostieModel>
    {
        #region Constructor
        /// <summary>
        /// Http Request العائد إلى
        /// </summary>
        /// <param name="iNetworkAndHttpClient"></param>
        /// <param name="httpHelperModel"></param>
        public HttpClientRequestLocalPostie(INetworkAndHttpClient<LocalPostieModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the postman lookup URL and starts the request; the signed-in user's token set in
        /// the header builder must already be in httpHelperModel.
        /// </summary>
        public void GetLocalPostie()
        {
            // GET Requests لعمل HttpClient إنشاء
            url = MyInfoUrl.GetLocalPostieUrl();
            StartRequest(true);
        }
        #endregion

        #region Base Methods
        /// <summary>
        /// Create Http Response Message
        /// </summary>
        /// <returns></returns>
        protected override System.Threading.Tasks.Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            request.Headers.Add(accept, applicationJson);
            // The access token goes out under the scheme named by TokenType, so both values must
            // come from the same token response or the call is refused.
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);
            return httpClient.SendAsync(request, cancellationToken);
        }

        /// <summary>
        /// Response HttpStatusCode نتيجة
        /// </summary>
        protected override void GetResponseStringOK(string responseString)
        {
            //Convert Json to ViewModel
            LocalPostieModel model = JsonHelper.Deserialize<LocalPostieModel>(responseString);
            // An OK status with a body that does not parse to the model is still reported as a
            // failure, using the Get error text with no code.
            if (model == null)
            {
                // Response error Code and Description Failed api
                ReturnFailedNetworkByErrorCode(HttpMethod.Get);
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
            ApiErrorModel model = JsonHelper.Deserialize<ApiErrorModel>(responseString);
            // Only the first entry of Errors is passed on; a body without any errors falls through
            // to the generic something-went-wrong path.
            if (model != null && model.Errors != null && model.Errors.Count > 0)
            {
                // Response error Code and Description Failed api
                ReturnFailedNetworkByErrorCode(HttpMethod.Get, model.Errors[0].Code, model.Errors[0].Description);
            }
            else
            {
                // No token type and no status are passed, so the caller gets the generic message
                // rather than one tied to the actual status code.
                FailedInterfaceSomethingWentWrong(AnonTokenType.None, HttpStatusCodeType.NoStatus);
            }
        }

        /// <summary>
        /// Response error Code and Description Failed api
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpMethod httpMethod, string errorCode = null, string errorMessage = null)
        {
            // A null code and message let GetPostieErrorMessage choose its default text for the
            // method.
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetPostieErrorMessage(httpMethod, errorCode, errorMessage));
        }
        #endregion
    }
}
