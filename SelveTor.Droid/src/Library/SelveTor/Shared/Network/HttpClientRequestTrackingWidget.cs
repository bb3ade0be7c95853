/*
 * Builds the mail-piece list for a tracking widget. It fetches pending items using the stored user
 * info, then tracking history and summary using the tracking client id. It merges pending items
 * into the summary, puts locally stored SQL items in front, cuts the list to 30 and reports it
 * through the network callback interface. The fields _context, httpClient and _trackingClientId
 * are set at the start of StartRequestTrackingWidgetAsync and read by every private helper, so the
 * helpers only work after that entry point has run. Each helper throws a bare Exception on a
 * failed or empty response, and the entry point turns that into a failure report.
 */
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.MyTrackedItems;
using Library.SelveTor.Portable.Network.HttpClientRequest.Base;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using System.Threading.Tasks;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using System;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Shared.SqlLite;
using Android.Content;
using Library.SelveTor.Portable.Utils;
using System.Net.Http;
using Library.SelveTor.Portable.Enums;
using MailPieces = Library.SelveTor.Portable.Models.WebService.MailPieces;

namespace Library.SelveTor.Shared.Network
{
    public class HttpClientRequestTrackingWidget : HttpClientRequestBase<TrackingWidgetModel>
    {
        private KeyChainHelper _keychainHelper = new KeyChainHelper();
        private TrackingWidgetModel _model = new TrackingWidgetModel();
        private string _trackingClientId;
        private Context _context;
        /// <summary>
        /// Upper bound on the list passed to Success: with 20 SQL items and 25 summary items, all
        /// 20 SQL items and the first 10 summary items remain.
        /// </summary>
        private int _maxItems = 30;
        /// <summary>
        /// Replaced by each successful history request and read when aliases are added to the
        /// summary; null until a history request succeeds.
        /// </summary>
        private Dictionary<string, string> _aliasDictionary;
        public HttpClientRequestTrackingWidget(INetworkAndHttpClient<TrackingWidgetModel> iNetworkAndHttpClient) :
                            base(null, iNetworkAndHttpClient)
        {

        }

        public async Task StartRequestTrackingWidgetAsync(Context context)
        {
            try
            {
                _context = context;
                // The client and tracking client id are stored in fields because every wrapper
                // built by the helpers below reads them.
                httpClient = iNetworkAndHttpClient?.GetHttpClient();
                iNetworkAndHttpClient?.StartedNetwork();
                _trackingClientId = _keychainHelper.GetKeyChainValue("Tracking ClientId").Key;
                // Pending items are fetched before history, so a pending-items failure stops the
                // run before any history or summary request is made.
                var pendingItems = await GetPendingItems();
                var summaryItems = await GetHistoryItems();
                // The summary's MailPieces are read after this call, and nothing else from the
                // merge is used.
                TrackingHelper.MergePendingItemsIntoSummary(pendingItems, summaryItems);
                var sqlItems = GetSqlItems();
                // SQL items are placed first, so the Take below keeps them ahead of network items.
                _model.MailPieces = sqlItems.Concat(summaryItems.MailPieces).ToList(); ;

                _model.MailPieces = _model.MailPieces.Take(_maxItems).ToList();
                iNetworkAndHttpClient?.FinishedNetwork();
                iNetworkAndHttpClient?.Success(_model);
                pendingItems = null;
            }
            catch (UnauthorizedAccessException)
            {
                // Only UnauthorisedRequest is reported on this path; unlike the general catch,
                // FinishedNetwork is not called.
                iNetworkAndHttpClient?.UnauthorisedRequest();
            }
            catch (Exception)
            {
                // Covers the bare exceptions thrown by the helpers on failed or bodiless
                // responses; failure is reported with no details.
                iNetworkAndHttpClient?.FinishedNetwork();
                iNetworkAndHttpClient?.FailedNetwork(null);
            }

        }
        private async Task<MyTrackedItemsModel> GetPendingItems()
        {
            KeyValuePair<string, string> keyLoginInfo;
            // Pending items use the "User Info" keychain value for the request model, while
            // history and summary requests use the tracking client id.
            keyLoginInfo = _keychainHelper.GetKeyChainValue("User Info");
            string userInfo = keyLoginInfo.Key;
            var helperModel = BaseHelper.CreateHttpHelperModel(_context, userInfo, null);
            TrackingPendingItemsClientWrapper mailPieceClientWrapper = new TrackingPendingItemsClientWrapper(httpClient, helperModel, iNetworkAndHttpClient as INetworkAndHttpClientBase);
            ApiResponse<MyTrackedItemsModel> response = await mailPieceClientWrapper.GetPendingItemsAsync();
            if (response != null && response.IsSuccess)
            {
                var model = response.ResponseBody;
                if (model != null)
                {
                    return model;
                }
            }
            // Failure is signalled by throwing so that the caller's catch block reports it.
            throw new Exception();
        }
        private List<MailPieces> GetSqlItems()
        {
            // An empty list is returned instead of null, so the caller's Concat always gets a
            // sequence.
            SqlNoTrackingAvailable sqlNoTrackingAvailable = new SqlNoTrackingAvailable();
            var sqlItems = sqlNoTrackingAvailable?.GetMailPiecesList();
            PrintDebug("Sql items no tracking available - Count:", sqlItems?.Count.ToString() ?? "0");
            if (sqlItems?.Count > 0)
            {
                return sqlItems;
            }
            return new List<MailPieces>();
        }
        private async Task<TrackingSummaryApiModel> GetHistoryItems()
        {
            var trackingHistoryApiModel = await StartHistoryRequest();
            // First-time flow: the summary is requested once with the history's Jwt. The flag is
            // updated only after that call returns a model, and history is then fetched again.
            if (PreferencesHelper.GetTrackingFirstTimeJwtCall())
            {
                var resultSummary = await StartSummaryRequest(trackingHistoryApiModel.Jwt);
                if (resultSummary != null)
                {
                    PreferencesHelper.SetTrackingFirstTimeJwtCall();
                }
                // Re-fetching means that the JwtActive used below and the alias dictionary both
                // come from the history response received after the Jwt summary call.
                trackingHistoryApiModel = await StartHistoryRequest();
            }
            // The summary that is returned always uses JwtActive from the latest history response.
            var result = await StartSummaryRequest(trackingHistoryApiModel.JwtActive);
            AliasHelper.AddAliasToSummaryModel(result, _aliasDictionary);
            return result;
        }

        private async Task<TrackingHistoryApiModel> StartHistoryRequest()
        {
            ApiResponse<TrackingHistoryApiModel> response;
            var helperModel = BaseHelper.CreateHttpHelperModel(_context, _trackingClientId, null);
            var trackingClientWrapper = new TrackingHistoryClientWrapper(httpClient,
                                                    helperModel,
                                                    iNetworkAndHttpClient as INetworkAndHttpClientBase);
            response = await trackingClientWrapper.GetHistoryAsync();
            if (response != null && response.IsSuccess)
            {
                var model = response.ResponseBody;
                if (model != null)
                {
                    // Each successful history call overwrites the alias dictionary that is later
                    // applied to the summary.
                    _aliasDictionary = AliasHelper.SaveAliasFromHistory(model);
                    return model;
                }
            }

            throw new Exception();
        }
        private async Task<TrackingSummaryApiModel> StartSummaryRequest(string jwtToken)
        {
            ApiResponse<TrackingSummaryApiModel> response;
            var helperModel = BaseHelper.CreateHttpHelperModel(_context, _trackingClientId, null);
            var trackingClientWrapper = new TrackingSummaryClientWrapper(httpClient,
                                                    helperModel,
                                                    iNetworkAndHttpClient as INetworkAndHttpClientBase);
            response = await trackingClientWrapper.GetSummaryAsync(jwtToken);
            if (response != null && response.IsSuccess)
            {
                var model = response.ResponseBody;
                if (model != null)
                {
                    return model;
                }
            }

            throw new Exception();
        }
        /// <summary>
        /// Requests go through the wrapper classes instead, so the base class's request hook
        /// returns no request and its response handlers do nothing.
        /// </summary>
        protected override Task<HttpResponseMessage> CreateHttpResponseMessage()
        {
            return null;
        }

        protected override void GetResponseStringOK(string responseString)
        {
        }

        protected override void GetResponseStatusCodeFailed(HttpStatusCodeType httpStatusCode, string responseString)
        {
        }
    }
}
