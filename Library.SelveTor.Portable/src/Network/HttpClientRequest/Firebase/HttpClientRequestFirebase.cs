using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Firebase;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Library.SelveTor.Portable.Torvarel;
using Newtonsoft.Json;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Models.HttpHelper;

namespace Library.SelveTor.Portable.Network.HttpClientRequest.Firebase
{
    /// <summary>
    /// Http client request for Firebase
    /// </summary>
    public class HttpClientFirebaseRegistration : HttpClientRequestBase<FireBaseDeviceRegistrationModel>
    {
        /// <summary>
        /// Firebase instance id
        /// </summary>
        string _firebaseInstanceId;

        /// <summary>
        /// Is notifications enabled
        /// </summary>
        bool _isNotificationsEnabled;

        /// <summary>
        /// Push Notification Provider Id
        /// </summary>
        int _pushNotificationProviderId;

        /// <summary>
        /// Firebase Model
        /// </summary>
        FireBaseDeviceRegistrationModel _firebaseModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iNetworkAndHttpClient"></param>
        /// <param name="httpHelperModel"></param>
        public HttpClientFirebaseRegistration(INetworkAndHttpClient<FireBaseDeviceRegistrationModel> iNetworkAndHttpClient, HttpHelperModel httpHelperModel)
            : base(null, iNetworkAndHttpClient, httpHelperModel)
        { }

        /// <summary>
        /// Starts the request
        /// </summary>
        public void StartRequest(string firebaseInstanceId, int pushNotificationProviderId, bool isNotificationsEnabled)
        {
            // The arguments are kept in fields because the JSON body is only built later, when
            // CreateHttpResponseMessage runs.
            _firebaseInstanceId = firebaseInstanceId;
            _isNotificationsEnabled = isNotificationsEnabled;
            _pushNotificationProviderId = pushNotificationProviderId;
            // This model is what Success returns and what FailedResponseFormMosaicRequest marks
            // with the network status, so it must exist before the request starts.
            _firebaseModel = new FireBaseDeviceRegistrationModel(firebaseInstanceId, pushNotificationProviderId, isNotificationsEnabled);
            StartRequest(true);
        }

        /// <summary>
        /// Creates the HTTP response message.
        /// </summary>
        /// <returns></returns>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            // The device is registered with a PUT to a URL keyed by the helper model's Guid. That
            // Guid is the one refreshed by UpdateTokenDetails.
            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = new Uri(FirebaseGatewayUrl.Devices(httpHelperModel.Guid))
            };

            requestMessage.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            // This gateway takes the token in a custom "accessToken" header instead of an
            // Authorization header.
            requestMessage.Headers.Add(accessTokenName, httpHelperModel.AccessToken);
            headers.Add(accessTokenName, httpHelperModel.AccessToken);

            // The body is serialized on every call, so a retried request is sent with the current
            // field values.
            requestBody = JsonConvert.SerializeObject(new FireBaseDeviceRegistrationModel.FireBaseDeviceRegistrationJson(_firebaseInstanceId, _pushNotificationProviderId, _isNotificationsEnabled));

            requestMessage.Content = new StringContent(requestBody, System.Text.Encoding.UTF8, applicationJson);

            return httpClient.SendAsync(requestMessage, cancellationToken);
        }

        /// <summary>
        /// Gets the response string ok.
        /// </summary>
        /// <param name="responseString">The response string.</param>
        protected override void GetResponseStringOK(string responseString)
        {
            // A success returns the locally built model, and the response body is not read.
            iNetworkAndHttpClient.Success(_firebaseModel);
        }

        /// <summary>
        /// Gets the response status code failed.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="responseString">The response string.</param>
        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        { }

        /// <summary>
        /// Failed the response form mosaic request.
        /// </summary>
        protected override void FailedResponseFormMosaicRequest(HttpStatusCodeType networkStatus)
        {
            // Timeout and no-network failures are reported by tagging the registration model with
            // the status and wrapping it in a NetworkError.
            _firebaseModel.NetworkErrorStatus = networkStatus;

            iNetworkAndHttpClient.FailedNetwork(new NetworkError(_firebaseModel));
        }
    }

    /// <summary>
    /// Http client request for Firebase
    /// </summary>
    public class HttpClientFirebaseTracking : HttpClientRequestBase<FirebaseMessagingTrackingUploadModel>
    {
        /// <summary>
        /// Access Token
        /// </summary>
        readonly string accessToken;

        /// <summary>
        /// Tracking Upload Model
        /// </summary>
        readonly FirebaseMessagingTrackingUploadModel trackingModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iNetworkAndHttpClient"></param>
        /// <param name="trackingModel"></param>
        /// <param name="accessToken"></param>
        public HttpClientFirebaseTracking(INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel> iNetworkAndHttpClient, FirebaseMessagingTrackingUploadModel trackingModel, string accessToken)
            : base(null, iNetworkAndHttpClient)
        {
            // No HttpHelperModel is passed to the base class, so this request carries its own
            // token and cannot use a token refreshed through UpdateTokenDetails.
            this.trackingModel = trackingModel;
            this.accessToken = accessToken;
        }

        /// <summary>
        /// Starts the request
        /// </summary>
        public void StartTrackingRequest()
        {
            StartRequest(true);
        }

        /// <summary>
        /// Creates the HTTP response message.
        /// </summary>
        /// <returns></returns>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            var requestMessage = new HttpRequestMessage();
            requestMessage.RequestUri = new Uri(FirebaseGatewayUrl.TrackedMailPieces(trackingModel.UserId, trackingModel.MailPieceId));

            // The comparison is case-sensitive against "PUT": any other value, including "put",
            // sends a DELETE with no body.
            if (trackingModel.RequestMethod.Equals("PUT"))
            {
                requestMessage.Method = HttpMethod.Put;
                // The product name is trimmed and stripped of invalid characters before it is
                // sent. Trim throws if ProductName is null.
                requestBody = JsonConvert.SerializeObject(new FirebaseTrackingRequestModel(Utilities.RemoveInvalidChars(trackingModel.ProductName.Trim())));
                requestMessage.Content = new StringContent(requestBody, System.Text.Encoding.UTF8, applicationJson);
            }
            else
            {
                requestMessage.Method = HttpMethod.Delete;
            }

            requestMessage.Headers.Add(accept, applicationJson);
            headers.Add(accept, applicationJson);

            requestMessage.Headers.Add(accessTokenName, this.accessToken);
            headers.Add(accessTokenName, this.accessToken);

            return httpClient.SendAsync(requestMessage, cancellationToken);
        }

        /// <summary>
        /// Gets the response string ok.
        /// </summary>
        /// <param name="responseString">The response string.</param>
        protected override void GetResponseStringOK(string responseString)
        {
            // A success returns the tracking model that was supplied, and the response body is not
            // read.
            iNetworkAndHttpClient.Success(trackingModel);
        }

        /// <summary>
        /// Gets the response status code failed.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="responseString">The response string.</param>
        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        { }

        /// <summary>
        /// Failed the response form mosaic request.
        /// </summary>
        protected override void FailedResponseFormMosaicRequest(HttpStatusCodeType networkStatus)
        {
            // The failure status is recorded on the tracking model so the caller gets back the
            // same item that failed.
            trackingModel.AndroidNetworkErrorStatus = networkStatus;

            iNetworkAndHttpClient.FailedNetwork(new NetworkError(trackingModel));
        }
    }
}
