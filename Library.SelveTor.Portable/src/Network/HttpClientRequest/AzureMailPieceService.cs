/*
 * Subscribes to or unsubscribes from one mail piece by sending a POST or a DELETE to the same
 * per-mail-piece URL through the HttpClientWrapper base. Each call sends an empty request model
 * and logs non-success status codes to analytics. An UnauthorisedException becomes a failed
 * ApiResponse marked "Unauthorized" rather than an exception. Empty response bodies count as
 * success, no error mapper is supplied, and one stream-copy HttpRequestException is also reported
 * as success. Headers are JSON Accept plus the Origin from the helper model.
 */
using System.Net.Http;
using Library.SelveTor.Portable.Models.Azure;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class AzureMailPieceService : HttpClientWrapper
    {
        private readonly HttpHelperModel _helperModel;

        public AzureMailPieceService(HttpClient httpClient, HttpHelperModel helperModel, Interfaces.INetworkAndHttpClientBase networkClientBase) :
            base(httpClient, helperModel, networkClientBase, 1000)
        {
            _helperModel = helperModel;
        }

        public async System.Threading.Tasks.Task<ApiResponse<AzureSubscribeMailPieceResponseModel>> Subscribe(string mailPieceId)
        {
            try
            {
                var requestBody = new AzureSubscribeMailPieceRequestModel();
                // The token source has no timeout and is never cancelled, so this call sets no
                // deadline of its own.
                var response =
                    await PostAsync<AzureSubscribeMailPieceRequestModel, AzureSubscribeMailPieceResponseModel>(
                        AzureUrl.Mailpiece(mailPieceId),
                        new System.Threading.CancellationTokenSource().Token, requestBody);

                // A failed response is only logged; it is still returned to the caller unchanged.
                if (!response.IsSuccess)
                    SentryAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString,
                        response.ResponseContent, "Subscribe");

                return response;
            }
            catch (UnauthorisedException)
            {
                // Turns an unauthorised error into an ordinary failed result, so callers only
                // check IsSuccess.
                return new ApiResponse<AzureSubscribeMailPieceResponseModel>().SetFailResult("Unauthorized");
            }
        }

        public async System.Threading.Tasks.Task<ApiResponse<AzureUnsubscribeMailPieceResponseModel>> Unsubscribe(string mailPieceId)
        {
            try
            {
                var requestBody = new AzureUnsubscribeMailPieceRequestModel();
                var response =
                    await DeleteAsync<AzureUnsubscribeMailPieceRequestModel, AzureUnsubscribeMailPieceResponseModel>(
                        AzureUrl.Mailpiece(mailPieceId),
                        new System.Threading.CancellationTokenSource().Token, requestBody);

                if (!response.IsSuccess)
                    SentryAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString,
                        response.ResponseContent, "Unsubscribe");

                return response;
            }
            catch (UnauthorisedException)
            {
                return new ApiResponse<AzureUnsubscribeMailPieceResponseModel>().SetFailResult("Unauthorized");
            }
        }

        public override IApiErrorMapper GetApiErrorMapper()
        {
            // Returning null supplies no API-specific error mapping for this service.
            return null;
        }

        /// <summary>
        /// Lets a 2xx reply with no body count as success, as a subscribe or delete may return
        /// nothing.
        /// </summary>
        public override bool SetSuccessResultForEmptyResponseContent => true;

        /// <summary>
        /// The match is a case-insensitive substring test on the message, and a null message is
        /// treated as empty; any other HttpRequestException goes to the base handling.
        /// </summary>
        protected override ApiResponse<TOut> HandleHttpRequestException<TOut>(HttpRequestException ex)
        {
            // Was encountering:
            // Error while copying content to a stream. (error reading from unmanaged ssl context)
            if ((ex.Message ?? string.Empty).Contains("Error while copying content to a stream", System.StringComparison.OrdinalIgnoreCase))
            {
                // The result is a success whose body is default(TOut), null for reference types,
                // so callers must not rely on a body in this case.
                return new ApiResponse<TOut>().SetSuccessResult(default(TOut));
            }

            return base.HandleHttpRequestException<TOut>(ex);
        }

        /// <summary>
        /// Builds a new dictionary on each call, reading Origin from the helper model at that
        /// moment.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> SetHeaders()
        {
            return new System.Collections.Generic.Dictionary<string, string>
            {
                { "Accept", "application/json"},
                { "Origin", _helperModel.Origin },
            };
        }
    }
}
