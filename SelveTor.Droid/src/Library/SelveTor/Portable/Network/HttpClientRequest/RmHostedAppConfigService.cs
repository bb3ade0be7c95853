using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    /// <summary>
    /// Fetches the hosted app config file.
    /// </summary>
    public class RmHostedAppConfigService : HttpClientWrapper
    {
        /// <summary>
        /// Shared by every instance, in local time.
        /// </summary>
        static DateTime? previousRequestDateTime;

        /// <summary>
        /// True before the first request, or once 30 s have passed since the last one started.
        /// GetConfigSettings itself does not check this, so callers must.
        /// </summary>
        public static bool CanRefreshConfigSettings()
        {
            return previousRequestDateTime == null || (DateTime.Now - previousRequestDateTime.Value).TotalSeconds >= 30;
        }

        public RmHostedAppConfigService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel)
        {
        }

        public async Task<ApiResponse<RmHostedAppConfig>> GetConfigSettings()
        {
            // Stamped before sending, so a failed request still counts toward the throttle.
            previousRequestDateTime = DateTime.Now;

            var response = await GetAsync<RmHostedAppConfig>(RmHostedAppConfigUrl.Get(), new CancellationTokenSource(TimeSpan.FromSeconds(25)).Token);

            if (!response.IsSuccess)
            {
                MsAppCentreAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString, response.ResponseContent, nameof(GetConfigSettings));
            }

            return response;
        }

        public override bool RequiresAuthToken() => false;

        /// <summary>
        /// The file is public, so errors get the generic message.
        /// </summary>
        public override IApiErrorMapper GetApiErrorMapper() => null;
    }
}
