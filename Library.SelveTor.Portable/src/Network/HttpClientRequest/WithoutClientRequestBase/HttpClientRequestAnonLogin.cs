using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase
{
    /// <summary>
    /// Fetches an anonymous token of one kind for the device and hands it to the listener, marked
    /// with the kind that was asked for so the listener knows where to keep it. Like the anonymous
    /// login service, no access token is sent.
    /// </summary>
    public class HttpClientRequestAnonLogin : HttpClientRequestBase<AnonLoginResultModel>
    {
        /// <summary>
        /// Token requests still running, by kind, for the callers that ask for a kind only once at
        /// a time.
        /// </summary>
        private static readonly Dictionary<AnonTokenType, Task> requestsInFlight = new Dictionary<AnonTokenType, Task>();

        private AnonTokenType anonTokenType;

        public HttpClientRequestAnonLogin(INetworkAndHttpClient<AnonLoginResultModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        {
        }

        /// <summary>
        /// T must have a public constructor taking the device id alone, as the anonymous login
        /// service requires. With shouldSucceedOnce, a request for a kind whose token is already
        /// being fetched is not sent again: the caller waits for the running one, whose listener
        /// gets the token.
        /// </summary>
        public Task StartRequest_GetTokenAsync<T>(AnonTokenType anonTokenType, string deviceId, bool shouldSucceedOnce = false) where T : AnonLoginBaseModel
        {
            this.anonTokenType = anonTokenType;
            var bodyModel = (T)Activator.CreateInstance(typeof(T), new object[] { deviceId });
            body = JsonConvert.SerializeObject(bodyModel);
            url = httpHelperModel?.ProtectedJourney == true ? LoginUrl.GetProtectedLoggedInLoginUrl() : LoginUrl.GetLoginUrl();

            if (!shouldSucceedOnce)
            {
                return StartRequestAsync();
            }

            lock (requestsInFlight)
            {
                if (requestsInFlight.TryGetValue(anonTokenType, out var running) && !running.IsCompleted)
                {
                    return running;
                }

                var request = StartRequestAsync();
                requestsInFlight[anonTokenType] = request;
                return request;
            }
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };
            request.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var token = JsonConvert.DeserializeObject<AnonLoginResultModel>(responseString);

            // A reply without a token gives nothing to store, so it is reported as a failure.
            if (string.IsNullOrEmpty(token?.AccessToken))
            {
                FailedInterfaceSomethingWentWrong(anonTokenType, HttpStatusCodeType.NoStatus);
                return;
            }

            token.anonTokenType = anonTokenType;
            iNetworkAndHttpClient.Success(token);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            ApiErrorModel errorModel = null;
            try
            {
                errorModel = JsonHelper.Deserialize<ApiErrorModel>(responseString);
            }
            catch (Exception) { }

            var firstError = errorModel?.Errors?.Count > 0 ? errorModel.Errors[0] : null;
            iNetworkAndHttpClient.FailedNetwork(TorvarelAnonLoginError.Network.GetNetworkErrorModel(anonTokenType, httpStatusCode, firstError?.Code, firstError?.Description));
        }

        /// <summary>
        /// The base reports failures without a token kind; here they carry the kind asked for.
        /// </summary>
        protected override void FailedInterfaceNoNetwork(NetworkError model, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            base.FailedInterfaceNoNetwork(model, this.anonTokenType);
        }

        protected override void FailedInterfaceSomethingWentWrong(AnonTokenType anonTokenType = AnonTokenType.None, HttpStatusCodeType httpStatusCodeType = HttpStatusCodeType.NoStatus)
        {
            iNetworkAndHttpClient.FailedNetwork(TorvarelAnonLoginError.Network.GetNetworkErrorModel(this.anonTokenType, httpStatusCodeType));
            FailedResponseFormMosaicRequest(httpStatusCodeType);
        }
    }
}
