/*
 * Fetches the list of tracked items for a PAN number and postcode and delivers it, or a tracking
 * error, to the listener. StartRequestTorvevio clears deletedReferenceNumber and chooses the
 * protected or standard list URL. CreateHttpResponseMessage then builds a header-only request
 * whose verb depends on that field. No-network and generic failures are replaced by prebuilt
 * errors for recently tracked items. Status-code failures are mapped through NetworkRequestHelper,
 * and one server error code can supply its own message.
 */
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
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestTrackingTorvevio : HttpClientRequestBase<TrackingTorvevioApiModel>
    {
        /// <summary>
        /// Selects the request verb: null or empty gives GET, anything else DELETE. In this class
        /// only StartRequestTorvevio assigns it, to an empty string.
        /// </summary>
        string deletedReferenceNumber;
        public HttpClientRequestTrackingTorvevio(INetworkAndHttpClient<TrackingTorvevioApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestTorvevio(string panNumber, string postcode)
        {
            // Cleared before each start, so the message built for this request is a GET.
            deletedReferenceNumber = string.Empty;
            url = httpHelperModel.ProtectedJourney ? TrackingUrl.GetProtectedTrackingTorvevioItemsList(panNumber, postcode) : TrackingUrl.GetTrackingTorvevioItemsList(panNumber, postcode);
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // No content is attached; the PAN number and postcode travel in the URL built by
            // TrackingUrl.
            request = new HttpRequestMessage
            {
                Method = string.IsNullOrEmpty(deletedReferenceNumber) ? HttpMethod.Get : HttpMethod.Delete,
                RequestUri = new System.Uri(url)
            };

            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            if (httpHelperModel.ProtectedJourney)
            {
                request.Headers.Add(Xacfsensordata, Lorvetec.CYFMonitor.SensorData);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void FailedInterfaceNoNetwork(NetworkError model, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            // The incoming model receives the token type, but the listener is handed the prebuilt
            // no-internet error for recently tracked items. FailedResponseFormMosaicRequest is
            // then called with NoNetwork.
            model.anonTokenType = anonTokenType;
            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildErrorNoInternetRecentlyTrackedItems());
            FailedResponseFormMosaicRequest(HttpStatusCodeType.NoNetwork);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var data = JsonHelper.Deserialize<TrackingTorvevioApiModel>(responseString);
            if (data == null)
            {
                // A null deserialization result is reported as a NoStatus failure with an empty
                // code and an empty description.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty, string.Empty);
                return;
            }

            iNetworkAndHttpClient.Success(data);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            TrackingTorvevioErrorModel data = null;
            try
            {
                data = JsonHelper.Deserialize<TrackingTorvevioErrorModel>(responseString);
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(GetResponseStatusCodeFailed));
            }
            // The first error's Code and Description are passed together; both are null when the
            // body did not parse or held no errors.
            ReturnFailedNetworkByErrorCode(httpStatusCode, data?.Errors?.FirstOrDefault()?.Code, data?.Errors?.FirstOrDefault()?.Description);
        }

        protected override void FailedInterfaceSomethingWentWrong(AnonTokenType anonTokenType = AnonTokenType.None, HttpStatusCodeType httpStatusCodeType = HttpStatusCodeType.NoStatus)
        {
            // Whatever the parameters, the listener receives one fixed server error for recently
            // tracked items.
            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildServerErrorRecentlyTrackedItems());
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode,string errorDescription)
        {
            var networkError = NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode);
            // For a 404 or a 403 whose first error code equals this literal, the server's
            // description replaces the helper's message, even when that description is null. Other
            // codes, or the same code with another status, keep the helper text.
            if ((httpStatusCode == HttpStatusCodeType.ResourceNotFound_404 && errorCode == "E1671") ||
                (httpStatusCode == HttpStatusCodeType.AccessForbidden_403 && errorCode == "E1671")
                ) { networkError.Message = errorDescription; }
            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
