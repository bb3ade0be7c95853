/*
 * Keeps a local store of tracked mail pieces that are shown as notifications, refreshes it from a
 * pending-items API, and exposes the cached list and unvisited count. ReceivedValidTokenAsync and
 * SubscribeNotificationsAsync share the isApiCalled flag to skip a call while another refresh is
 * in progress. Both lead to GetNotificationsAsync, which reads the store, fetches through
 * GetMyTrackedItemsAsync, writes new items, re-reads the store and raises NotificationsUpdated.
 * Subclasses supply the HTTP client, the helper model with the access token, and key-chain access.
 */
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.MyTrackedItems;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using Microsoft.AppCenter.Analytics;
using ApiUrls = Library.SelveTor.Portable.Network.ApiUrls;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Shared.Notification
{
    public abstract class NotificationsManagerBase
    {
        /// <summary>
        /// Notifications and UnvisitedCount are snapshots of sqlVisitedMailPieces, and most methods
        /// that write to it reload them right afterwards.
        /// </summary>
        public List<VisitedMailPieces> Notifications = new List<VisitedMailPieces>();
        public int UnvisitedCount = 0;
        /// <summary>
        /// Becomes true once the first refresh finishes, whether or not the fetch succeeded.
        /// </summary>
        public bool CheckedNotifications = false;
        private SqlVisitedMailPieces sqlVisitedMailPieces = new SqlVisitedMailPieces();
        /// <summary>
        /// Set by AddTrackingHistoryNotification to the stored row for the piece just viewed, and
        /// null until then.
        /// </summary>
        public VisitedMailPieces LastVisitedNotification = null;
        public EventHandler NotificationsUpdated;
        /// <summary>
        /// Guard shared by the two public refresh entry points, so that a call made during a
        /// refresh returns early.
        /// </summary>
        private bool isApiCalled = false;

        /// <summary>
        /// Subscribes the signed-in device to push notifications; the platform sends its
        /// registration and the tracked items waiting to be subscribed.
        /// </summary>
        protected virtual void SubscribePushNotifications()
        {
        }

        public abstract HttpClient GetHttpClient();
        public abstract HttpHelperModel GetHelperModel();
        public abstract KeyChainHelper GetKeyChainHelper();
  
        /// <summary>
        /// Returns null instead of throwing. A non-success status, a timeout, a cancellation or any
        /// other exception each leave response null, and exceptions are logged as an analytics
        /// event naming the kind of failure.
        /// </summary>
        private async Task<MyTrackedItemsModel> GetMyTrackedItemsAsync()
        {
            MyTrackedItemsModel response = null;
            var httpClient = GetHttpClient();
            var url = ApiUrls.MyTrackedItemsUrl.GetPendingItemsUrl();
            KeyChainHelper keyChainHelper = GetKeyChainHelper();
            // The client id is the Key of the "User Info" entry. The "Bearer" entry goes into
            // AuthenticationHeaderValue with its Value as the scheme and its Key as the
            // credential.
            var clientId = keyChainHelper.GetKeyChainValue("User Info").Key;
            var authorization = keyChainHelper.GetKeyChainValue("Bearer");
            var httpRequest = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(url),
            };
            httpRequest.Headers.Add("Accept", "application/json");
            httpRequest.Headers.Add("x-ibm-client-id", clientId);
            httpRequest.Headers.Add("origin", "consumermobile.example");
            httpRequest.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(authorization.Value, authorization.Key);
 
            // Limits the request to 25 seconds. The catch below checks IsCancellationRequested to
            // tell this timeout apart from a cancellation raised elsewhere, such as by the
            // HttpClient's own timeout.
            var cancellationToken = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(25));
            try
            {
                using (var result = await httpClient.SendAsync(httpRequest, cancellationToken.Token))
                {
                    if (result.IsSuccessStatusCode)
                    {
                        // The body is read only on a success status; any other status returns null
                        // and logs nothing.
                        var content = await result.Content.ReadAsStringAsync();
                        response = JsonHelper.Deserialize<MyTrackedItemsModel>(content);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    Analytics.TrackEvent("Cancelled from Timeout");
                }
                else
                {
                    Analytics.TrackEvent("OperationCanceledException - Something went Wrong Timeout");
                }
            }
            catch (Exception ex)
            {
                if (NetworkRequestHelper.NetworkNoConnectionError(ex))
                {
                    Analytics.TrackEvent("Network Connection Error");
                }
                else
                {
                    Analytics.TrackEvent("Exception - Network Connection Error");
                }
            }
            return response;
        }

        /// <summary>
        /// Returns at once if a refresh is already running; otherwise it runs one while holding the
        /// guard.
        /// </summary>
        public async Task ReceivedValidTokenAsync()
        {
            if (isApiCalled)
                return;
            isApiCalled = true;
            await GetNotificationsAsync();
            isApiCalled = false;
        }

        /// <summary>
        /// Refreshes only when the helper model's access token is still valid and no refresh is
        /// running. Push subscription is requested before the fetch.
        /// </summary>
        public async Task SubscribeNotificationsAsync()
        {
            HttpHelperModel httpHelperModel = GetHelperModel();
            var accessToken = httpHelperModel.AccessToken;
            var tokenDate = httpHelperModel.AccessTokenDateTime;
            var tokenExpiresIn = httpHelperModel.AccessTokenExpiresIn;
            if (TokenHelper.IsAccessTokenValid(accessToken, tokenDate, tokenExpiresIn) && !isApiCalled)
            { 
                isApiCalled = true;
                SubscribePushNotifications();
                await GetNotificationsAsync();
            }
            isApiCalled = false;
        }

        /// <summary>
        /// Loads cached data first, so subscribers still get the stored list when the fetch fails,
        /// and re-reads the store only if the response carried Mailpieces. NotificationsUpdated
        /// fires before RemoveOldItems, so the fields listeners see can still include rows pruned
        /// in this call until the next reload.
        /// </summary>
        private async Task GetNotificationsAsync()
        {
            UnvisitedCount = sqlVisitedMailPieces.GetAmountUnvisited();
            Notifications = sqlVisitedMailPieces.GetAll();

            var response = await GetMyTrackedItemsAsync();
            if (response?.Mailpieces != null)
            {
                AddNotification(response);

                UnvisitedCount = sqlVisitedMailPieces.GetAmountUnvisited();
                Notifications = sqlVisitedMailPieces.GetAll();
            }
            CheckedNotifications = true;
            NotificationsUpdated?.Invoke(this, new EventArgs());
            sqlVisitedMailPieces.RemoveOldItems();
        }

        /// <summary>
        /// Writes every fetched piece as a non-history row. A missing EstimatedDelivery becomes an
        /// empty object, so the model's EstimatedDelivery is non-null when written, and
        /// AddTrackingHistoryNotification reads the stored EstimatedDelivery without a null check.
        /// </summary>
        private void AddNotification(MyTrackedItemsModel trackedItemsModel)
        {
            foreach (var mailPiece in trackedItemsModel.Mailpieces)
            {
                var visitedModel = new VisitedMailPieces
                {
                    MailPieceId = mailPiece.MailPieceId,
                    Alias = mailPiece.Alias,
                    StatusCategory = mailPiece.StatusCategory,
                    EstimatedDelivery = mailPiece.EstimatedDelivery ?? new EstimatedDelivery(), 
                    LastEventCode = mailPiece.LastEventCode,
                    LastEventDateTime = mailPiece.LastEventDateTime,
                    CarrierShortName = mailPiece.CarrierShortName,
                    PostieAliasName = mailPiece.PostieAliasName,
                    IsTrackingHistoryItem = false
                };
                sqlVisitedMailPieces.Add(visitedModel);
            }
        }

        /// <summary>
        /// Each store write in the next three methods is followed by reloading the count and the
        /// list, so the public fields match the store.
        /// </summary>
        public void SoftDelete(string mailPieceId)
        {
            sqlVisitedMailPieces.SoftDelete(mailPieceId);
            UnvisitedCount = sqlVisitedMailPieces.GetAmountUnvisited();
            Notifications = sqlVisitedMailPieces.GetAll();
        }

        public void SetAllVisited()
        {
            sqlVisitedMailPieces.SetAllVisited();
            UnvisitedCount = sqlVisitedMailPieces.GetAmountUnvisited();
            Notifications = sqlVisitedMailPieces.GetAll();
        }

        public void RemoveAllNotifications()
        {
            sqlVisitedMailPieces.RemoveAll();
            UnvisitedCount = sqlVisitedMailPieces.GetAmountUnvisited();
            Notifications = sqlVisitedMailPieces.GetAll();
        }

        /// <summary>
        /// Writes only the flag; Notifications and UnvisitedCount are not reloaded.
        /// </summary>
        public void SetHasPendingItemEventsBeenTriggered(string mailPieceId)
        {
            sqlVisitedMailPieces.SetHasPendingItemsEventsBeenTriggered(mailPieceId);
        }

        /// <summary>
        /// Records a piece opened from tracking history and marks it visited. AddItem and
        /// RefreshData are local helpers over the same trackApiResponse, and RefreshData also sets
        /// LastVisitedNotification from the store but does not reload UnvisitedCount.
        /// </summary>
        public void AddTrackingHistoryNotification(Portable.Models.WebService.MailPieces trackApiResponse)
        {
            var visitedMailPieceInDb = sqlVisitedMailPieces.GetNotification(trackApiResponse.MailPieceId);
            void RefreshData()
            {
                sqlVisitedMailPieces.SetVisited(trackApiResponse.MailPieceId);
                Notifications = sqlVisitedMailPieces.GetAll();
                LastVisitedNotification = sqlVisitedMailPieces.GetNotification(trackApiResponse.MailPieceId);
            }
            void AddItem()
            {
                var visitedModel = new VisitedMailPieces
                {
                    MailPieceId = trackApiResponse.MailPieceId,
                    Alias = trackApiResponse.Alias,
                    StatusCategory = trackApiResponse.StatusCategory,
                    EstimatedDelivery = trackApiResponse.EstimatedDelivery ?? new EstimatedDelivery(),
                    LastEventCode = trackApiResponse.LastEventCode,
                    LastEventDateTime = trackApiResponse.LastEventDateTime,
                    CarrierShortName = trackApiResponse.CarrierShortName,
                    IsTrackingHistoryItem = true
                };
                sqlVisitedMailPieces.Add(visitedModel);
            }
            EstimatedDelivery responseEstimatedDelivery = trackApiResponse.EstimatedDelivery;
            // Because && binds tighter than ||, this means a date of today or later, or no date
            // but a window start or end. A date of yesterday fails even when a window is set,
            // while no date with only StartOfEstimatedWindow passes.
            bool isValidEstimatedDeliveryInResponse = responseEstimatedDelivery.Date?.Date >= DateTime.Today.Date || 
                                                      responseEstimatedDelivery.Date == null && 
                                                      (responseEstimatedDelivery.StartOfEstimatedWindow != null || 
                                                      responseEstimatedDelivery.EndOfEstimatedWindow != null);
            // A piece not yet stored is added and marked visited only when its estimate is valid;
            // otherwise nothing changes.
            if (visitedMailPieceInDb == null)
            {
                if (isValidEstimatedDeliveryInResponse)
                {
                    AddItem();
                    RefreshData();
                }
            }
            else
            {
                // Here any stored date counts, even a past one, unlike the check on the response.
                bool isValidEstimatedDeliveryInDb = visitedMailPieceInDb.EstimatedDelivery.Date != null || 
                                                    visitedMailPieceInDb.EstimatedDelivery.StartOfEstimatedWindow != null || 
                                                    visitedMailPieceInDb.EstimatedDelivery.EndOfEstimatedWindow != null; 
                // Adds the piece again when the stored row had no estimate and the response has a
                // valid one, or when both are valid and the response's last event is later. In
                // every case the existing row is then marked visited and the fields reload.
                if (!isValidEstimatedDeliveryInDb && isValidEstimatedDeliveryInResponse
                   || isValidEstimatedDeliveryInDb && isValidEstimatedDeliveryInResponse && visitedMailPieceInDb.LastEventDateTime < trackApiResponse.LastEventDateTime)
                {
                     AddItem();
                }
                RefreshData();
            }
        }
    }
}
