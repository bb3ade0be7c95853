/*
 * Requests the logged-in tracking summary for a JWT. GetSummaryAsync builds the URL from the
 * token, attaches a cancellation token that fires after 25 seconds and passes the GET through the
 * base class's UpdateWhenCompleted. The overrides supply this request's headers and its error
 * mapper.
 */
using System;
using Com.Lorvetec.Botman;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace Library.SelveTor.Shared.Network
{
    public class TrackingSummaryClientWrapper : HttpClientWrapper
    {
        private int _networkTimeoutInSecs = 25;
        public TrackingSummaryClientWrapper(HttpClient httpClient,
                                    HttpHelperModel helperModel,
                                    INetworkAndHttpClientBase networkClientBase) :
                                    base(httpClient, helperModel, networkClientBase, 1000)
        {
        }

        public Task<ApiResponse<TrackingSummaryApiModel>> GetSummaryAsync(string jwtToken)
        {
            string queryString = TrackingUrl.GetLoggedInProtectedTrackingSummary(jwtToken);
            // A new token source is created on each call, so each request gets its own 25-second
            // limit.
            CancellationToken cancellationToken = new CancellationTokenSource(TimeSpan.FromSeconds(_networkTimeoutInSecs)).Token;
            return UpdateWhenCompleted(GetAsync<TrackingSummaryApiModel>(queryString, cancellationToken));
        }

        /// <summary>
        /// Sends a JSON Accept header, a fixed Origin, and the CYFMonitor.SensorData value under
        /// the Xacfsensordata key. That value is read each time the headers are built.
        /// </summary>
        public override Dictionary<string, string> SetHeaders()
        {
            return new Dictionary<string, string>()
        {
            {"Accept","application/json"},
            {"Origin", "consumermobile.example" },
            {Xacfsensordata, CYFMonitor.SensorData }
        };
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            // Errors from summary requests are mapped with MyTrackingApiErrorMapper.
            return new MyTrackingApiErrorMapper();
        }
    }
}
