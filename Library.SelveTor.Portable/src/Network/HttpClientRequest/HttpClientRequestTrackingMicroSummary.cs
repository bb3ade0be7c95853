/*
 * Fetches a tracking micro summary for one mail piece through the callback-style
 * HttpClientRequestBase. StartRequestMicroSummary stores the optional consignment number and the
 * URL, then StartRequest has CreateHttpResponseMessage build and send the GET, and the outcome is
 * routed to one of the overridden hooks. A reply succeeds only when it deserializes with a
 * non-null MailPieces list; otherwise a NoStatus failure is reported. For failed status codes the
 * error body gives the first error's code and description, and some 404 codes or a 403 on a
 * postcode URL show the server's description in place of the default message.
 */
using System;
using System.Linq;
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
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestTrackingMicroSummary : HttpClientRequestBase<TrackingMicroSummaryApiModel>
    {
        /// <summary>
        /// Set on every StartRequestMicroSummary call, so omitting the consignment number clears
        /// the value from the previous request.
        /// </summary>
        private string consignmentValue;

        public HttpClientRequestTrackingMicroSummary(INetworkAndHttpClient<TrackingMicroSummaryApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(
            NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestMicroSummary(string mailPiece, string pfwConsignmentNumber = null)
        {
            consignmentValue = pfwConsignmentNumber;
            // ProtectedJourney true picks the protected micro summary URL, and false picks the
            // logged-in variant.
            url = httpHelperModel.ProtectedJourney
              ? TrackingUrl.GetProtectedTrackingMicroSummaryUrl(mailPiece)
              : TrackingUrl.GetLoggedInProtectedTrackingMicroSummaryUrl(mailPiece);
            // The url and consignmentValue fields must be set before this call, because
            // CreateHttpResponseMessage reads both when it builds the request.
            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // A new request is built from the url field each time, so a retry sends the URL stored
            // last.
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);

            // Token type and access token are read from the helper model when the request is sent,
            // so a token refreshed before sending is used.
            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            request.Headers.Add(Xacfsensordata, Com.Lorvetec.Botman.CYFMonitor.SensorData);

            // A null, empty or whitespace-only consignment number leaves out the consignment
            // header.
            if (!string.IsNullOrWhiteSpace(consignmentValue))
            {
                request.Headers.Add(xConsignmentId, consignmentValue);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        /// <summary>
        /// The incoming model is only stamped with the token type; the client receives a newly
        /// built no-internet error instead of that model.
        /// </summary>
        protected override void FailedInterfaceNoNetwork(NetworkError model, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            model.anonTokenType = anonTokenType;
            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildErrorNoInternetRecentlyTrackedItems());
            FailedResponseFormMosaicRequest(HttpStatusCodeType.NoNetwork);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var trackingMicroSummaryApiModel = JsonHelper.Deserialize<TrackingMicroSummaryApiModel>(responseString);
            // The null-conditional check fails both a null model and a null MailPieces list, but
            // an empty list still counts as success.
            if (trackingMicroSummaryApiModel?.MailPieces == null)
            {
                // Uses the two-argument overload, so no server description can replace the default
                // message.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(trackingMicroSummaryApiModel);
            }

        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            TrackingApiErrorModel trackingApiErrorModel = null;
            // If the error body cannot be parsed, the exception is logged and the model stays
            // null, so a null code and description are passed on.
            try
            {
                trackingApiErrorModel = JsonHelper.Deserialize<TrackingApiErrorModel>(responseString);
            }
            catch (Exception e)
            {
                SentryAnalyticsHelper.TrackException(GetType(), e, nameof(GetResponseStatusCodeFailed));
            }

            // Only the first error in the list is used; a null or empty list gives null for both
            // code and description.
            ReturnFailedNetworkByErrorCode(httpStatusCode, trackingApiErrorModel?.Errors?.FirstOrDefault()?.ErrorCode,
                trackingApiErrorModel?.Errors?.FirstOrDefault()?.ErrorDescription);
        }

        /// <summary>
        /// Reports the standard tracking message for the status and code, without any description
        /// override.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            iNetworkAndHttpClient.FailedNetwork(NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode));
        }

        /// <summary>
        /// Starts from the standard message for the status and code and replaces it with the
        /// server's description only in the two cases tested below. For example, a 404 with E1142
        /// shows the server text, while a 404 with any other code keeps the default; if the
        /// description is null, Message becomes null.
        /// </summary>
        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode, string errorDescription)
        {
            var networkError = NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode);

            if (httpStatusCode == HttpStatusCodeType.ResourceNotFound_404 && (errorCode == "E1142" || errorCode == "E1283"))
            {
                // We store different error messages within the descriptions so use theirs over ours
                networkError.Message = errorDescription;
            }else if(httpStatusCode == HttpStatusCodeType.AccessForbidden_403 && url.Contains("?postcode=", StringComparison.OrdinalIgnoreCase))
            {
                // The server's description is shown here, not 'Sorry you do not have permission to view this mail', as the postcode is the problem
                networkError.Message = errorDescription;
            }

            // Exactly one FailedNetwork call is made per error, whichever branch applied.
            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
