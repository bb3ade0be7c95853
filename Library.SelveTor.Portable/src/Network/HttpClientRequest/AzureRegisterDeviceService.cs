/*
 * Registers or removes this device's push installation through HttpClientWrapper and records each
 * outcome in analytics. RegisterAsync builds a request body from the installation, user, channel
 * and platform, then sends it by POST or PUT as the caller chooses. DeRegisterAsync sends a DELETE
 * for the installation id. Both methods log a success or non-success event with the status string,
 * and they return an UnauthorisedException as a failed result rather than letting it escape. No
 * error mapper is supplied, and every request carries a fixed Origin header.
 */
using Library.SelveTor.Portable.Models.Azure;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest;

public class AzureRegisterDeviceService : HttpClientWrapper
{
    public AzureRegisterDeviceService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel, 1000)
    {
    }

    public async Task<ApiResponse<AzureRegisterDeviceResponseModel>> RegisterAsync(string installationId, string userId,
        string pushChannel, AzureDevicePlatformType platformType, HttpMethod azureRegisterDeviceHttpMethod)
    {
        try
        {
            var requestBody = new AzureRegisterDeviceRequestModel(installationId, userId, pushChannel, platformType);

            ApiResponse<AzureRegisterDeviceResponseModel> response;

            // HttpMethod equality compares the method name, so a newly created HttpMethod("POST")
            // matches here as well as HttpMethod.Post.
            if (azureRegisterDeviceHttpMethod == HttpMethod.Post)
            {
                // The token comes from a new source that nothing here cancels.
                response = await PostAsync<AzureRegisterDeviceRequestModel, AzureRegisterDeviceResponseModel>(
                    AzureUrl.RegisterDevice(), new CancellationTokenSource().Token, requestBody);
            }
            else if (azureRegisterDeviceHttpMethod == HttpMethod.Put)
            {
                response = await PutAsync<AzureRegisterDeviceRequestModel, AzureRegisterDeviceResponseModel>(
                    AzureUrl.RegisterDevice(), new CancellationTokenSource().Token, requestBody);
            }
            else
            {
                // Any other method, such as GET or DELETE, returns a failure without sending
                // anything or logging an analytics event.
                return new ApiResponse<AzureRegisterDeviceResponseModel>().SetFailResult($"The call to 'AzureDeviceService.RegisterAsync()' must " +
                    $"pass an 'azureRegisterDeviceHttpMethod' parameter of 'HttpMethod.Post' or 'HttpMethod.Put'");
            }

            if (!response.IsSuccess)
            {
                // ResponseContent is logged only on failure; the success event takes just the
                // status string.
                MsAppCentreAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString,
                    response.ResponseContent, nameof(RegisterAsync));
            }
            else
            {
                MsAppCentreAnalyticsHelper.TrackEventSuccessStatusCode(GetType(), response.HttpStatusCodeString, nameof(RegisterAsync));
            }

            return response;
        }
        catch (UnauthorisedException ex)
        {
            MsAppCentreAnalyticsHelper.TrackEventUnauthorised(GetType(), ex, nameof(RegisterAsync));

            // The exception itself goes only to analytics; the caller sees the plain message
            // "Unauthorized" with no status code.
            return new ApiResponse<AzureRegisterDeviceResponseModel>().SetFailResult("Unauthorized");
        }
    }

    public async Task<ApiResponse<AzureRegisterDeviceResponseModel>> DeRegisterAsync(string installationId)
    {
        try
        {
            // Only the installation id is needed to build the delete URL, and no request body is
            // passed.
            var response = await DeleteAsync<AzureRegisterDeviceResponseModel>(AzureUrl.UnRegisterDevice(installationId), new CancellationTokenSource().Token);

            if (!response.IsSuccess)
            {
                MsAppCentreAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString,
                    response.ResponseContent, nameof(DeRegisterAsync));
            }
            else
            {
                MsAppCentreAnalyticsHelper.TrackEventSuccessStatusCode(GetType(), response.HttpStatusCodeString, nameof(DeRegisterAsync));
            }

            return response;
        }
        catch (UnauthorisedException ex)
        {
            MsAppCentreAnalyticsHelper.TrackEventUnauthorised(GetType(), ex, nameof(DeRegisterAsync));

            return new ApiResponse<AzureRegisterDeviceResponseModel>().SetFailResult("Unauthorized");
        }
    }

    public override IApiErrorMapper GetApiErrorMapper()
    {
        // Returning null means no API-specific error mapping is provided for this service.
        return null;
    }

    public override Dictionary<string, string> SetHeaders()
    {
        return new Dictionary<string, string> { { "Origin", "consumermobile.example" } };
    }
}
