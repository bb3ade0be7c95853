/*
 * Sends an email subscription request by PUT through HttpClientWrapper and reports each outcome to
 * analytics. SubscribeAsync builds a request body with no arguments, sends it, and logs a success
 * or non-success event using the formatted status string. An UnauthorisedException is caught and
 * returned as a failed ApiResponse, so the task does not fault in that case. The service supplies
 * no error mapper and sends a fixed Origin header.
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

public class AzureSubscriptionEmailService : HttpClientWrapper
{
    public AzureSubscriptionEmailService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel, 1000)
    {
    }

    public async Task<ApiResponse<AzureSubscriptionEmailResponseModel>> SubscribeAsync()
    {
        try
        {
            AzureSubscriptionEmailRequestModel requestBody = new AzureSubscriptionEmailRequestModel();

            // The token's source is never cancelled here.
            var response = await PutAsync<AzureSubscriptionEmailRequestModel, AzureSubscriptionEmailResponseModel>(AzureUrl.SubscriptionEmail(),
                new CancellationTokenSource().Token, requestBody);

            if (!response.IsSuccess)
            {
                // Raw response content goes to analytics only on the failure branch.
                MsAppCentreAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString, response.ResponseContent,
                    nameof(SubscribeAsync));
            }
            else
            {
                MsAppCentreAnalyticsHelper.TrackEventSuccessStatusCode(GetType(), response.HttpStatusCodeString, nameof(SubscribeAsync));
            }

            return response;
        }
        catch (UnauthorisedException ex)
        {
            MsAppCentreAnalyticsHelper.TrackEventUnauthorised(GetType(), ex, nameof(SubscribeAsync));

            // The caller gets only the message "Unauthorized"; the error code, status and content
            // stay null.
            return new ApiResponse<AzureSubscriptionEmailResponseModel>().SetFailResult("Unauthorized");
        }
    }

    public override IApiErrorMapper GetApiErrorMapper()
    {
        return null;
    }

    // This is set to avoid a String Content '' not valid JSON error when result is successful but doesn't return a JSON string.
    public override bool SetSuccessResultForEmptyResponseContent => true;

    public override Dictionary<string, string> SetHeaders()
    {
        return new Dictionary<string, string> { { "Origin", "consumermobile.example" } };
    }
}
