/*
 * Fetches tracking data for one consignment number through HttpClientRequestBase.
 * StartRequestPfwConsignments sets the URL and calls StartRequest, which builds the authenticated
 * GET in CreateHttpResponseMessage and routes the outcome to the overridden hooks. Any reply that
 * deserializes to a non-null model counts as success. For failed status codes the error body gives
 * the first error's code and description, and E1671 on a 404 or 403 shows the server's
 * description. Both no-network and something-went-wrong failures send fixed errors for recently
 * tracked items.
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
    public class HttpClientRequestTrackingPfwConsignments : HttpClientRequestBase<TrackingTorvevioAndPfwConsignmentsApiModel>
    {
        public HttpClientRequestTrackingPfwConsignments(INetworkAndHttpClient<TrackingTorvevioAndPfwConsignmentsApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(
          NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestPfwConsignments(string consignmentNumber)
        {
            // The url field is overwritten on each call and must be set before StartRequest,
            // because CreateHttpResponseMessage reads it.
            url = TrackingUrl.GetPfwConsignments(consignmentNumber);

            StartRequest(true);
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // Built new for each send from the current url, with the token read from the helper
            // model at send time.
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url)
            };
            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);

            request.Headers.Authorization = new AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);
            request.Headers.Add(Xacfsensordata, Com.Lorvetec.Botman.CYFMonitor.SensorData);

            return httpClient.SendAsync(request, cancellationToken);
        }

        /// <summary>
        /// Only the token type is stored on the incoming model; the client receives a newly built
        /// no-internet error instead of that model.
        /// </summary>
        protected override void FailedInterfaceNoNetwork(NetworkError model, AnonTokenType anonTokenType = AnonTokenType.None)
        {
            model.anonTokenType = anonTokenType;

            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildErrorNoInternetRecentlyTrackedItems());
            FailedResponseFormMosaicRequest(HttpStatusCodeType.NoNetwork);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            var trackingPfwModel = JsonHelper.Deserialize<TrackingTorvevioAndPfwConsignmentsApiModel>(responseString);

            // Only a null model counts as failure; the contents of a non-null model are not
            // checked.
            if (trackingPfwModel == null)
            {
                // With NoStatus and empty strings the E1671 override cannot apply, so the default
                // message is reported.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty, string.Empty);
            }
            else
            {
                iNetworkAndHttpClient.Success(trackingPfwModel);
            }
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
            TrackingTorvevioAndPfwConsignmentsErrorModel trackingErrorModel = null;

            // If the body cannot be parsed, the exception is logged and the model stays null, so a
            // null code and description are passed on.
            try
            {
                trackingErrorModel = JsonHelper.Deserialize<TrackingTorvevioAndPfwConsignmentsErrorModel>(responseString);
            }
            catch (Exception e)
            {
                SentryAnalyticsHelper.TrackException(GetType(), e, nameof(GetResponseStatusCodeFailed));
            }

            // Only the first error counts; a null or empty list passes null for both values.
            ReturnFailedNetworkByErrorCode(httpStatusCode, trackingErrorModel?.Errors?.FirstOrDefault()?.Code,
                trackingErrorModel?.Errors?.FirstOrDefault()?.Description);
        }

        /// <summary>
        /// Both parameters are ignored, so every call sends the same server error whatever the
        /// status.
        /// </summary>
        protected override void FailedInterfaceSomethingWentWrong(AnonTokenType anonTokenType = AnonTokenType.None, HttpStatusCodeType httpStatusCodeType = HttpStatusCodeType.NoStatus)
        {
            iNetworkAndHttpClient.FailedNetwork(TorvarelTrackAnItemError.Network.BuildServerErrorRecentlyTrackedItems());
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode, string errorDescription)
        {
            var networkError = NetworkRequestHelper.GetTrackingErrorMessage(httpStatusCode, errorCode);

            // Both branches need E1671, so the test amounts to that code with a 404 or a 403. For
            // example, a 403 with E1671 shows the server text, while a 403 with E1000 keeps the
            // default message.
            if ((httpStatusCode == HttpStatusCodeType.ResourceNotFound_404 && errorCode == "E1671") ||
                (httpStatusCode == HttpStatusCodeType.AccessForbidden_403 && errorCode == "E1671"))
            {
                networkError.Message = errorDescription;
            }

            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
