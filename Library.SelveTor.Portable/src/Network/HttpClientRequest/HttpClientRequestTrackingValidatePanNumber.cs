/*
 * Checks a PAN number against the tracking service with a GET, treats any success status as a pass
 * and reports failures through the listener. StartRequestValidatePanNumber clears
 * deletedReferenceNumber and picks the protected or standard validation URL before it starts the
 * inherited request flow. The success handler ignores the body and delivers an empty
 * TrackingTorvevioErrorModel. That same type is parsed from failure bodies to extract the first
 * error code. No-network and generic failures are replaced with prebuilt errors for recently
 * tracked items.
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
    /// <summary>
    /// The generic argument is the error model, so success and failure share one type, and a
    /// success carries an empty instance.
    /// </summary>
    public class HttpClientRequestTrackingValidatePanNumber : HttpClientRequestBase<TrackingTorvevioErrorModel>
    {
        /// <summary>
        /// Null or empty gives GET, otherwise DELETE. StartRequestValidatePanNumber sets it to
        /// empty before each request.
        /// </summary>
        string deletedReferenceNumber;
        public HttpClientRequestTrackingValidatePanNumber(INetworkAndHttpClient<TrackingTorvevioErrorModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestValidatePanNumber(string panNumber)
        {
            deletedReferenceNumber = string.Empty;
            url = httpHelperModel.ProtectedJourney ? TrackingUrl.GetProtectedValidateTrackingPanNumber(panNumber) : TrackingUrl.GetValidateTrackingPanNumber(panNumber);
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = string.IsNullOrEmpty(deletedReferenceNumber) ? HttpMethod.Get : HttpMethod.Delete,
                RequestUri = new System.Uri(url)
            };

            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);
            // Sends "identity" in Accept-Encoding, which asks the server for a body with no
            // content coding, meaning uncompressed.
            request.Headers.AcceptEncoding.Add(new System.Net.Http.Headers.StringWithQualityHeaderValue("identity"));
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            if (httpHelperModel.ProtectedJourney)
            {
                request.Headers.Add(Xacfsensordata, Lorvetec.CYFMonitor.SensorData);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void FailedInterfaceNoNetwork(NetworkError model, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            // The incoming model gets the token type, while the listener receives the prebuilt
            // no-internet error, followed by a FailedResponseFormMosaicRequest call with
            // NoNetwork.
            model.anonTokenType = anonTokenType;
            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildErrorNoInternetRecentlyTrackedItems());
            FailedResponseFormMosaicRequest(HttpStatusCodeType.NoNetwork);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // The body is not read; a fresh model with no errors signals that the PAN number
            // passed.
            var data = new TrackingTorvevioErrorModel();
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
            // Only the first error's code is passed on. It is null when the body did not parse or
            // listed no errors, and the description is dropped, unlike in the item-list request.
            ReturnFailedNetworkByErrorCode(httpStatusCode, data?.Errors?.FirstOrDefault()?.Code);
        }

        protected override void FailedInterfaceSomethingWentWrong(AnonTokenType anonTokenType = AnonTokenType.None, HttpStatusCodeType httpStatusCodeType = HttpStatusCodeType.NoStatus)
        {
            // Both parameters go unused; the listener always receives the same server error.
            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildServerErrorRecentlyTrackedItems());
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode)
        {
            var networkError = NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode);
            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
