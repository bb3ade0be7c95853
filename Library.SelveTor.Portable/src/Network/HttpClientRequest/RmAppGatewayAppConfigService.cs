/*
 * Fetches app configuration without authentication and logs each outcome through the analytics
 * helper, while a static timestamp lets callers throttle how often they ask.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest;

public class RmAppGatewayAppConfigService : HttpClientWrapper
{
    /// <summary>
    /// Static, so the throttle is shared by every instance; it is set when a request starts,
    /// whether or not it succeeds.
    /// </summary>
    static DateTime? previousRequestDateTime;

    public static bool CanRefreshConfigSettings()
    {
        // For example, a request started 20 seconds ago gives 20 < 30 and so false; after 30
        // seconds or more, or before any request, it gives true.
        return previousRequestDateTime == null || (DateTime.Now - previousRequestDateTime.Value).TotalSeconds >= 30;
    }

    public RmAppGatewayAppConfigService(System.Net.Http.HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel)
    {
    }

    public async Task<ApiResponse<AppConfig>> GetConfigSettings(int deviceTypeId, string platformVersion, string appVersion)
    {
        try
        {
            previousRequestDateTime = DateTime.Now;

            // The token source has no timeout, so only the HttpClient's own Timeout limits this
            // request.
            var response = await this.GetAsync<AppConfig>(
                AppConfigUrl.Get(deviceTypeId, platformVersion, appVersion),
                    new CancellationTokenSource().Token);

            if (!response.IsSuccess)
            {
                MsAppCentreAnalyticsHelper.TrackEventNonSuccessStatusCode(this.GetType(), response.HttpStatusCodeString, response.ResponseContent, nameof(this.GetConfigSettings));
            }
            else
            {
                MsAppCentreAnalyticsHelper.TrackEventSuccessStatusCode(this.GetType(), response.HttpStatusCodeString, nameof(this.GetConfigSettings));
            }

            return response;
        }
        catch (UnauthorisedException unauthorisedException)
        {
            MsAppCentreAnalyticsHelper.TrackEventUnauthorised(this.GetType(), unauthorisedException, nameof(this.GetConfigSettings));
            return new ApiResponse<AppConfig>().SetFailResult("Unauthorized");
        }
    }

    public override bool RequiresAuthToken() => false;

    /// <summary>
    /// With no mapper every error status, 401 included, becomes the generic fail result carrying
    /// the status and raw content.
    /// </summary>
    public override IApiErrorMapper GetApiErrorMapper() => null;
}
