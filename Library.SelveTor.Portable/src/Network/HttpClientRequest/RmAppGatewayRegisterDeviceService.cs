/*
 * Registers a device for push notifications with the gateway: RegisterAsync packs the push and
 * installation details, together with an HTTP method, status code and response text supplied by
 * the caller, into a PUT to the user's devices URL and logs the outcome through the analytics
 * helper. Instead of a Bearer header it sends the stored access token in a plain header, and an
 * empty success body counts as success.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.RmAppGateway;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.HttpClientRequest;

public class RmAppGatewayRegisterDeviceService : HttpClientWrapper
{
    /// <summary>
    /// Kept so SetHeaders can read the model's current access token at each request.
    /// </summary>
    readonly HttpHelperModel _helperModel;

    public RmAppGatewayRegisterDeviceService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel)
    {
        // Clears the client id on the passed model, which the base class reads too, so this
        // service sends no client id header; any other holder of the same model instance is
        // affected as well.
        helperModel.XIbmClientIdKey = null;
        _helperModel = helperModel;
    }

    public async Task<ApiResponse<RmAppGatewayRegisterDeviceResponseModel>> RegisterAsync(string userId, string pushNotificationDeviceId, int pushNotificationProviderId, string installationId, HttpMethod azureRegisterDeviceHttpMethod, string applicationVersion, int? httpStatusCode, string responseString)
    {
        try
        {
            // Only the method's name string is sent, such as PUT; a null method throws a
            // NullReferenceException that the catch below does not handle.
            var body = new RmAppGatewayRegisterDeviceRequestModel(
                pushNotificationDeviceId,
                pushNotificationProviderId,
                true,
                installationId,
                azureRegisterDeviceHttpMethod.Method,
                applicationVersion,
                httpStatusCode,
                responseString);

            var response = await this.PutAsync<RmAppGatewayRegisterDeviceRequestModel, RmAppGatewayRegisterDeviceResponseModel>(
                FirebaseGatewayUrl.Devices(userId),
                    new CancellationTokenSource().Token, body);

            if (!response.IsSuccess)
            {
                MsAppCentreAnalyticsHelper.TrackEventNonSuccessStatusCode(this.GetType(), response.HttpStatusCodeString, response.ResponseContent, nameof(this.RegisterAsync));
            }
            else
            {
                MsAppCentreAnalyticsHelper.TrackEventSuccessStatusCode(this.GetType(), response.HttpStatusCodeString, nameof(this.RegisterAsync));
            }

            return response;
        }
        catch (UnauthorisedException unauthorisedException)
        {
            MsAppCentreAnalyticsHelper.TrackEventUnauthorised(this.GetType(), unauthorisedException, nameof(this.RegisterAsync));
            return new ApiResponse<RmAppGatewayRegisterDeviceResponseModel>().SetFailResult("Unauthorized");
        }
    }

    public override bool RequiresAuthToken() => false;

    /// <summary>
    /// A success status with an empty body yields a success result with a null body.
    /// </summary>
    public override bool SetSuccessResultForEmptyResponseContent => true;

    /// <summary>
    /// Read per request, so the header carries whatever token the model holds at that moment; no
    /// refresh is tried because RequiresAuthToken is false.
    /// </summary>
    public override System.Collections.Generic.Dictionary<string, string> SetHeaders()
    {
        return new()
        {
            { "accessToken", _helperModel.AccessToken }
        };
    }

    public override IApiErrorMapper GetApiErrorMapper() => null;
}
