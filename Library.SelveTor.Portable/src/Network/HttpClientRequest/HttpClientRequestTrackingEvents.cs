/*
 * Fetches tracking events for a reference number, optionally together with a postcode, via a GET
 * carrying the accept, client id, origin and authorization headers. Both StartRequestEvents
 * overloads only set url and start the base request. A parsed reply goes to Success, and a missing
 * or unreadable reply becomes a no-status failure. On an error status, the first error entry's
 * code and description are read, and ReturnFailedNetworkByErrorCode may replace the standard
 * message with the server's description.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestTrackingEvents : HttpClientRequestBase<TrackingEventsApiModel>
    {
        public HttpClientRequestTrackingEvents(INetworkAndHttpClient<TrackingEventsApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetTrackingErrorMessage(null), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        /// <summary>
        /// Without a postcode, only the reference number goes into the URL.
        /// </summary>
        public void StartRequestEvents(string referenceNumber)
        {
            url = TrackingUrl.GetTrackingEvents(referenceNumber);
            StartRequest(true);
        }

        /// <summary>
        /// The postcode, when given, is sent with the reference number.
        /// </summary>
        public void StartRequestEvents(string referenceNumber, string postcode)
        {
            url = TrackingUrl.GetTrackingEvents(referenceNumber, postcode);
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

            // Unlike the other requests in this group, this one adds an Origin header taken from
            // httpHelperModel.
            message.Headers.Add(origin, httpHelperModel.Origin);
            headers.Add(origin, httpHelperModel.Origin);

            message.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(message, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // Starting at null lets a thrown parse error and a null result share the failure path
            // below.
            TrackingEventsApiModel apiModel = null;
            try
            {
                apiModel = JsonHelper.Deserialize<TrackingEventsApiModel>(responseString);
            }
            catch (Exception) { }

            if (apiModel == null)
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(apiModel);
            }
        }





        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            TrackingApiErrorModel errorModel = null;
            try
            {
                errorModel = JsonConvert.DeserializeObject<TrackingApiErrorModel>(responseString);
            }
            catch (Exception){ }

            // Null-conditional access means a missing body, a missing Errors list or an empty list
            // all give a null code and description. These nulls are passed on while the real
            // status code is kept.
            ReturnFailedNetworkByErrorCode(httpStatusCode, errorModel?.Errors?.FirstOrDefault()?.ErrorCode, errorModel?.Errors?.FirstOrDefault()?.ErrorDescription);
        }


        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode, string errorDescription)
        {
            // The lookup uses only the status and the code. The description matters just for the
            // case below.
            var failed = NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode);

            // Only a 404 status combined with the code E1142 swaps the standard message for the
            // server's own description. If that description was absent, Message becomes null.
            if (httpStatusCode == HttpStatusCodeType.ResourceNotFound_404 && errorCode == "E1142")
            {
                failed.Message = errorDescription;
            }

            iNetworkAndHttpClient.FailedNetwork(failed);
        }
    }
}
