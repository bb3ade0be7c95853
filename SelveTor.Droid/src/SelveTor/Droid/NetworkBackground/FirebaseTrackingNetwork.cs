/*
 * Uploads queued Firebase mail-piece tracking records stored in SQLite, sending each to the
 * tracking HTTP client and, in parallel, to an Azure mail-piece endpoint. RefreshUploadList loads
 * the queue into _fireBaseTrackingModelList and starts one upload per record not already locked in
 * NetworkCallLockManager. HttpClientFirebaseTracking reports back through the explicit
 * INetworkAndHttpClient members: Success and most failures delete the record and release its lock,
 * then RetryRefreshUploadList reloads the table once the in-memory list is empty. A missing
 * network keeps the record and registers _networkIsNowActiveEventHandler for when connectivity
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.Firebase;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Microsoft.AppCenter.Analytics;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.NetworkBackground
{
    public class FirebaseTrackingNetwork : INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>
    {
        private readonly Context _context;
        private readonly EventHandler _networkIsNowActiveEventHandler;
        /// <summary>
        /// Records of the current pass; null means no pass is running, and RefreshUploadList reads
        /// the table only while it is null.
        /// </summary>
        List<FirebaseMessagingTrackingUploadModel> _fireBaseTrackingModelList;
        readonly SqlConnection<FirebaseMessagingTrackingUploadModel> _sqlTracking = new SqlConnection<FirebaseMessagingTrackingUploadModel>();

        public FirebaseTrackingNetwork(Context context, EventHandler networkIsNowActiveEventHandler)
        {
            _context = context;
            _networkIsNowActiveEventHandler = networkIsNowActiveEventHandler;
        }

        public void RefreshUploadList()
        {
            if (_fireBaseTrackingModelList == null)
            {
                _fireBaseTrackingModelList = _sqlTracking.GetItems();
                // An empty table resets the list to null so the next call reads the table again
                // instead of being blocked by an empty list.
                if (_fireBaseTrackingModelList.Count > 0)
                {
                    foreach (var fireBaseTrackingModel in _fireBaseTrackingModelList)
                    {
                        // Records whose mail piece already has a tracking call in progress are
                        // left for that call; they stay in the list and the table.
                        if (NetworkCallLockManager.IsMailPieceTrackInProgress(fireBaseTrackingModel?.MailPieceId))
                        {
                            continue;
                        }
                        UploadTrackingModel(fireBaseTrackingModel);
                    }
                }
                else
                {
                    _fireBaseTrackingModelList = null;
                }
            }
        }

        void UploadTrackingModel(FirebaseMessagingTrackingUploadModel model)
        {
            // Without a Bearer token neither request is sent; the record stays in the table and in
            // the list.
            var (accessToken, _) = new KeyChainHelper().GetKeyChainValue("Bearer");
            if (string.IsNullOrWhiteSpace(accessToken))
            {
                return;
            }
            // This object is the callback, so the tracking request's outcome arrives in Success or
            // FailedNetwork. The Azure call is not awaited and does not depend on that outcome.
            new HttpClientFirebaseTracking(this, model, accessToken).StartTrackingRequest();
            AzureTrackMailPiece(model.MailPieceId, model.RequestMethod, accessToken);
        }

        /// <summary>
        /// Reloads only after every record of the pass is removed; with three records, the third
        /// Success or default-case failure triggers the reload, which picks up records queued
        /// meanwhile.
        /// </summary>
        void RetryRefreshUploadList()
        {
            if (_fireBaseTrackingModelList.Count == 0)
            {
                _fireBaseTrackingModelList = null;
                RefreshUploadList();
            }
        }

        async Task AzureTrackMailPiece(string mailPieceId, string requestType, string accessToken)
        {
            // "PUT" in any letter case becomes POST for the Azure endpoint; any other value, such
            // as "DELETE", becomes DELETE.
            var httpMethod = requestType.Equals(HttpMethod.Put.Method, StringComparison.OrdinalIgnoreCase)
                ? HttpMethod.Post
                : HttpMethod.Delete;
            try
            {
                if (LoginTokenHelper.IsAnonymousUser || string.IsNullOrWhiteSpace(mailPieceId) ||
                    string.IsNullOrWhiteSpace(accessToken))
                {
                    return;
                }

                // The body is an empty JSON object; the mail-piece id travels only in the URL.
                using var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(AzureUrl.Mailpiece(mailPieceId)),
                    Method = httpMethod,
                    Content = new StringContent("{}", Encoding.UTF8, "application/json")
                };
                var keyChainHelper = new KeyChainHelper();
                var (trackingClientId, _) = keyChainHelper.GetKeyChainValue("Tracking ClientId");
                var (registrationClientSecret, _) = keyChainHelper.GetKeyChainValue("Registration ClientSecret");
                var httpHelperModel = BaseHelper.CreateHttpHelperModel(_context, trackingClientId, registrationClientSecret);
                request.Headers.Add("Accept", "application/json");
                request.Headers.Add("x-ibm-client-id", httpHelperModel.XIbmClientIdKey);
                request.Headers.Add("Origin", httpHelperModel.Origin);
                // The header carries the helper model's token; the accessToken argument only
                // decides whether the call is made.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", httpHelperModel.AccessToken);
                
                using var res = await HttpClientHelper.Instance.SendAsync(request);
                // Non-success responses are logged with status, method and body, but nothing is
                // retried and the stored record is not affected.
                if (res != null && !res.IsSuccessStatusCode)
                {
                    var properties = new Dictionary<string, string>
                    {
                        { "HttpsStatusCode", res.StatusCode.ToString() },
                        { "HttpMethod", httpMethod?.Method }
                    };

                    properties.Add("ResponseBody", res.Content != null 
                        ? await res.Content.ReadAsStringAsync() 
                        : "None");
                    
                    Analytics.TrackEvent("FirebaseTrackingNetwork - AzureTrackMailPiece - NonSuccessStatusCode", properties);
                }
            }
            catch (Exception e)
            {
                // Exceptions, including network failures, are logged with their message and method
                // and otherwise swallowed.
                Analytics.TrackEvent("FirebaseTrackingNetwork - AzureTrackMailPiece - Exception", new Dictionary<string, string>(){{ "ExceptionMessage", e?.Message },{ "HttpMethod", httpMethod?.Method }});
            }
        }
        
        #region Needed functions from the interface

        HttpClient INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.GetHttpClient() => HttpClientHelper.Instance;

        Task<bool> INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.DoesDeviceHaveActiveNetwork() => 
            NetworkHelper.IsOnline(_context);

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.StartedNetwork()
        {

        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.FinishedNetwork()
        {

        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.Success(FirebaseMessagingTrackingUploadModel model)
        {
            // Deleting the record before RetryRefreshUploadList runs keeps the reload from picking
            // the same record up again.
            _fireBaseTrackingModelList.Remove(model);
            _sqlTracking.Delete(model);
            NetworkCallLockManager.SetMailPieceTrackIsNotInProgress(model.MailPieceId);
            RetryRefreshUploadList();
        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.FailedNetwork(NetworkError model)
        {            
            if (model?.FireBaseTrackingUploadModel == null)
            {
                return;
            }
            var failedModel = model.FireBaseTrackingUploadModel;
            
            // A 500 keeps the record in the table with its lock still set; NoNetwork keeps the
            // record and waits for connectivity; any other status drops the record. The first two
            // cases skip RetryRefreshUploadList, so if they empty the list it stays empty but
            // non-null, and RefreshUploadList then returns without reading the table.
            switch (failedModel.AndroidNetworkErrorStatus)
            {
                case Library.SelveTor.Portable.Enums.HttpStatusCodeType.InternalServerError_500:
                    _fireBaseTrackingModelList.Remove(failedModel);
                    break;
                case Library.SelveTor.Portable.Enums.HttpStatusCodeType.NoNetwork:
                    _fireBaseTrackingModelList.Remove(failedModel);
                    NetworkHelper.AddNetworkListenerForActiveNetwork(_networkIsNowActiveEventHandler);
                    break;
                default:
                    _fireBaseTrackingModelList.Remove(failedModel);
                    _sqlTracking.Delete(failedModel);
                    NetworkCallLockManager.SetMailPieceTrackIsNotInProgress(failedModel.MailPieceId);
                    RetryRefreshUploadList();
                    break;                
            }
        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.LoggedIn(LoginResultModel model)
        {

        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.TokenRefreshed(RefreshTokenResultModel model)
        {

        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.TokenExpired()
        {

        }

        void INetworkAndHttpClient<FirebaseMessagingTrackingUploadModel>.UnauthorisedRequest(string responseString)
        {

        }

        void UnvalidatedEmail()
        {

        }

        #endregion
    }
}
