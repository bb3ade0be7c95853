/*
 * Validates a stamp barcode by POSTing it as JSON and reports either the parsed validation result
 * or a stamp-specific network error to the listener. StartRequestStampValidate wraps the barcode
 * in a request model and serializes it into body. It then picks the protected or standard URL from
 * the HttpHelperModel flag and starts the inherited request flow, whose message is built in
 * CreateHttpResponseMessage. Both response handlers catch deserialization exceptions, log them
 * through analytics and fall back to defaults. A malformed body therefore becomes a failure
 * callback rather than a thrown exception.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Utils;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class HttpClientRequestStampValidate : HttpClientRequestBase<StampValidateResponseApiModel>
    {
        public HttpClientRequestStampValidate(INetworkAndHttpClient<StampValidateResponseApiModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel) : base(NetworkRequestHelper.GetTrackingErrorMessage(), iNetworkAndHttpClient, httpHelperModel)
        {
        }

        public void StartRequestStampValidate(string stampBarcode)
        {
            body = JsonHelper.Serialize(new StampValidateRequestApiModel(stampBarcode));
            // The URL choice here and the sensor header decision below both read ProtectedJourney
            // from the same HttpHelperModel, so a protected URL is sent with the extra header.
            url = httpHelperModel.ProtectedJourney ? StampValidateUrl.GetProtectedValidateUrl() : StampValidateUrl.GetValidateUrl();
            StartRequest();
        }

        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = new System.Uri(url),
                Content = new StringContent(body, Encoding.UTF8, applicationJson)
            };

            request.Headers.Add(accept, applicationJson);
            request.Headers.Add(xIbmClientId, httpHelperModel.XIbmClientIdKey);
            request.Headers.Add(origin, httpHelperModel.Origin);
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(httpHelperModel.TokenType, httpHelperModel.AccessToken);

            // Only protected journeys carry the Lorvetec sensor data header, and it is read when
            // each request is built.
            if (httpHelperModel.ProtectedJourney)
            {
                request.Headers.Add(Xacfsensordata, Lorvetec.CYFMonitor.SensorData);
            }

            return httpClient.SendAsync(request, cancellationToken);
        }

        protected override void GetResponseStringOK(string responseString)
        {
            // Starts as null so that a caught exception leaves it null and falls into the failure
            // branch below.
            StampValidateResponseApiModel data = null;
            try
            {
                data = JsonHelper.Deserialize<StampValidateResponseApiModel>(responseString);
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(GetResponseStringOK));
            }

            if (data == null)
            {
                // A success body that did not parse carries no server timestamp, so
                // DateTime.MinValue is passed as the request time.
                ReturnFailedNetworkByErrorCode(HttpStatusCodeType.NoStatus, string.Empty, DateTime.MinValue);
                return;
            }

            iNetworkAndHttpClient.Success(data);
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {            
            StampValidateResponseFailedApiModel resp = null;
            try
            {
                resp = JsonHelper.Deserialize<StampValidateResponseFailedApiModel>(responseString);
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(this.GetType(), ex, nameof(GetResponseStatusCodeFailed));
            }
            // Every step is null-conditional. With no parsed body or no errors, the error code is
            // null, and a missing parsed time becomes DateTime.MinValue. If the body lists two
            // errors, only the first one's Code is used.
            ReturnFailedNetworkByErrorCode(httpStatusCode, resp?.Errors?.FirstOrDefault()?.Code, resp?.RequestDateTimeParsed ?? DateTime.MinValue);
        }

        private void ReturnFailedNetworkByErrorCode(HttpStatusCodeType httpStatusCode, string errorCode, DateTime requestDateTime)
        {            
            var networkError = NetworkRequestHelper.GetStampValidateErrorMessage(httpStatusCode, errorCode);
            // The helper's error gets the request time before delivery; MinValue means no time
            // could be parsed.
            networkError.RequestDateTime = requestDateTime;
            iNetworkAndHttpClient.FailedNetwork(networkError);
        }
    }
}
