/*
 * Loads the logged-in user's tracking history from a protected endpoint. GetHistoryAsync reads two
 * identifiers from the keychain helper, builds the history URL with a limit of 30 items, and
 * issues a typed GET that is cancelled after 25 seconds. The request task is passed through the
 * base class's UpdateWhenCompleted, and that wrapped task is what callers get. SetHeaders and
 * GetApiErrorMapper override base members to supply JSON/Origin/sensor-data headers and the
 * tracking error mapper.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Shared.Encryption;

namespace Library.SelveTor.Shared.Network
{
    public class TrackingHistoryClientWrapper : HttpClientWrapper
    {
        private int _networkTimeoutInSecs = 25;
        private int _maxItems = 30;

        public TrackingHistoryClientWrapper(HttpClient httpClient, HttpHelperModel helperModel, INetworkAndHttpClientBase networkClientBase)
        : base(httpClient, helperModel, networkClientBase, 1000)
        {
        }

        public Task<ApiResponse<TrackingHistoryApiModel>> GetHistoryAsync()
        {
            var  keychainHelper = new KeyChainHelper();
            // Only the Key of each keychain entry is used; both values go straight into the URL,
            // in this order, with _maxItems as the item limit.
            var guid = keychainHelper.GetKeyChainValue("guid").Key;
            var trackingClientId =  keychainHelper.GetKeyChainValue("Tracking ClientId").Key;
            var uri = TrackingUrl.GetLoggedInProtectedTrackingHistory(guid,trackingClientId,_maxItems);

            // Set a timeout for the request so we don't block on getting it if the network is poor
            var trackingHistoryCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(_networkTimeoutInSecs));
            var trackingHistoryCancellationToken = trackingHistoryCancellationTokenSource.Token;
            return UpdateWhenCompleted(GetAsync<TrackingHistoryApiModel>(uri, trackingHistoryCancellationToken));
        }

        public override Dictionary<string, string> SetHeaders()
        {
            return new Dictionary<string, string>
            {
                { "Accept" , "application/json" },
                { "Origin" , "consumermobile.example" }, 
                { Xacfsensordata, Com.Lorvetec.Botman.CYFMonitor.SensorData },
            };
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            return new MyTrackingApiErrorMapper();
        }
    }
}
