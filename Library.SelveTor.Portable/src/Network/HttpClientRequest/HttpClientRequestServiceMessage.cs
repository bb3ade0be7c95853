/*
 * Loads the alert messages for a service message page with a GET that sends only the accept and
 * client id headers, with no authorization. A successful reply is parsed straight into the model
 * and passed to Success. A parse exception or any failed status goes to the base class's generic
 * failure, so callers never receive a specific error code.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestServiceMessage : HttpClientRequestBase<AlertMessagesModel>
    {
        /// <summary>
        /// Passes null as the default error message. Every failure path in this class uses
        /// FailedInterfaceSomethingWentWrong instead.
        /// </summary>
        public HttpClientRequestServiceMessage(INetworkAndHttpClient<AlertMessagesModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartAlertMessages(int serviceMessagePageId)
        {
            url = AlertMessageUrl.GetAlertMessageUrl(serviceMessagePageId);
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
            headers.Add(accept, applicationJson);

            message.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            try
            {
                // A null result, such as from the JSON literal null, is still passed to Success.
                // Only a thrown exception is treated as a failure.
                var alertMessages = JsonConvert.DeserializeObject<AlertMessagesModel>(responseString);
                iNetworkAndHttpClient.Success(alertMessages);
            }
            catch (Exception)
            {
                FailedInterfaceSomethingWentWrong();
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            // Both the status code and the body are ignored here.
            FailedInterfaceSomethingWentWrong();
        }
    }
}
