/*
 * Fetches the logged-in user's pending tracked items. GetPendingItemsAsync takes a fixed protected
 * URL, runs a typed GET that is cancelled after 25 seconds, and returns the task wrapped by the
 * base class's UpdateWhenCompleted. Headers and the error mapper are the same as those of the
 * tracking history wrapper, supplied through base-class overrides.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.MyTrackedItems;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace Library.SelveTor.Shared.Network
{
    public class TrackingPendingItemsClientWrapper : HttpClientWrapper
    {
        private int _networkTimeoutInSecs = 25;

        public TrackingPendingItemsClientWrapper(HttpClient httpClient, HttpHelperModel helperModel, INetworkAndHttpClientBase networkClientBase)
         : base(httpClient, helperModel, networkClientBase, 1000)
        {
        }

        public Task<ApiResponse<MyTrackedItemsModel>> GetPendingItemsAsync()
        {
            // Unlike the history request, this URL takes no keychain values or item limit.
            var uri = MyTrackedItemsUrl.GetLoggedInProtectedPendingItemsUrl();

            // The token cancels itself after 25 seconds, which bounds how long the GET can wait on
            // a slow network.
            var mytrackedItemsCancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(_networkTimeoutInSecs));
            var mytrackedItemsCancellationToken = mytrackedItemsCancellationTokenSource.Token;
            return UpdateWhenCompleted(GetAsync<MyTrackedItemsModel>(uri, mytrackedItemsCancellationToken));
        }

        public override Dictionary<string, string> SetHeaders()
        {
            // A fresh dictionary is built on each call, so the sensor-data value is read at
            // request time.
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
