/*
 * Fetches a tracking history, or deletes one entry from it, over HTTP and reports the outcome
 * through the INetworkAndHttpClient callback given at construction. Each public start method
 * stores the target URL in the shared url field and sets deletedReferenceNumber, then calls
 * StartRequest. CreateHttpResponseMessage later reads both fields to choose GET or DELETE and to
 * build the request. A JSON body is parsed into TrackingHistoryApiModel and passed to Success,
 * while an error body is searched for its first error code, which becomes the message passed to
 * FailedNetwork. Because these fields are shared, each start call overwrites the previous
 * request's target.
 */
using System;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;

using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestTrackingHistory : HttpClientRequestBase<TrackingHistoryApiModel>
    {
        #region Variables
        /// <summary>
        /// Reference number of the item being deleted, or empty for a history fetch. Its value
        /// picks the HTTP method and is copied onto the parsed response.
        /// </summary>
        string deletedReferenceNumber;
        #endregion

        #region Constructors

        public HttpClientRequestTrackingHistory(INetworkAndHttpClient<TrackingHistoryApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {

        }
        #endregion

        #region Methods

        public void StartRequestHistory()
        {
            // Cleared so that a fetch after an earlier delete goes out as GET and its result
            // carries no stale deleted reference number.
            deletedReferenceNumber = string.Empty;
            url = TrackingUrl.GetTrackingHistory(httpHelperModel.Guid, httpHelperModel.XIbmClientIdKey);
            StartRequest(true);
        }

        /// <summary>
        /// The same fetch with the number of entries chosen by the caller.
        /// </summary>
        public void StartRequestHistory(int maxItems)
        {
            deletedReferenceNumber = string.Empty;
            url = TrackingUrl.GetTrackingHistory(httpHelperModel.Guid, httpHelperModel.XIbmClientIdKey, maxItems);
            StartRequest(true);
        }

        public void StartRequestDelete(string referenceNumber)
        {
            // A null or empty reference number leaves this empty, so the request is sent as GET to
            // the delete URL.
            deletedReferenceNumber = referenceNumber;
            url = TrackingUrl.GetTrackingDelete(httpHelperModel.Guid, httpHelperModel.XIbmClientIdKey, referenceNumber);
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // new Uri throws UriFormatException for a url that is not a well-formed absolute URI,
            // before anything is sent.
            var httpRequestMessage = new HttpRequestMessage
            {
                Method = string.IsNullOrEmpty(deletedReferenceNumber) ? HttpMethod.Get : HttpMethod.Delete,
                RequestUri = new Uri(url)
            };

            // Each header goes on the outgoing message and is also recorded in the headers
            // collection. The access token is recorded there with its token type as the key.
            httpRequestMessage.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);
            httpRequestMessage.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            httpRequestMessage.Headers.Add(origin, httpHelperModel.Origin);
            headers.Add(origin, httpHelperModel.Origin);
            httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            headers.Add(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            return httpClient.SendAsync(httpRequestMessage, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // Malformed JSON throws here. A body that is the JSON literal null gives null and
            // takes the failure branch.
            var trackingHistoryApiModel = JsonConvert.DeserializeObject<TrackingHistoryApiModel>(responseString);

            if (trackingHistoryApiModel != null)
            {
                if (!string.IsNullOrEmpty(deletedReferenceNumber))
                {
                    trackingHistoryApiModel.DeletedReferenceNumber = deletedReferenceNumber;
                }

                iNetworkAndHttpClient.Success(trackingHistoryApiModel);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            var trackingApiErrorModel = JsonConvert.DeserializeObject<TrackingApiErrorModel>(responseString);

            // Only the first error's code is passed on. A body with no errors list, or an empty
            // one, falls back to NoStatus with an empty code and drops the received HTTP status.
            if (trackingApiErrorModel?.Errors?.Count > 0)
            {
                ReturnFailedNetworkByErrorCode(httpStatusCode, trackingApiErrorModel.Errors[0].ErrorCode);
            }
            else
            {
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
        }

        void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode));
        }
        #endregion
    }
}
