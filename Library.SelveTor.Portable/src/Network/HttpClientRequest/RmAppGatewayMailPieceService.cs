/*
 * Subscribes or unsubscribes a user to a mail piece at one gateway URL built from the user id and
 * mail piece id. Subscribing sends a PUT with a cleaned product name, and unsubscribing sends a
 * DELETE with an empty model. The base receives a null network client, and the service reports
 * that it needs no auth token, sending the access token in a custom "accessToken" header instead.
 * Non-success responses are logged, and an UnauthorisedException becomes a failed "Unauthorized"
 * result. Empty bodies count as success, and no error mapper is used.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.RmAppGateway;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
namespace Library.SelveTor.Portable.Network.HttpClientRequest
{
    public class RmAppGatewayMailPieceService : HttpClientWrapper
    {
        private readonly HttpHelperModel _helperModel;

        /// <summary>
        /// Passes a null network client to the base, so this service gets no client callbacks.
        /// </summary>
        public RmAppGatewayMailPieceService(HttpClient httpClient, HttpHelperModel helperModel) :
            base(httpClient, helperModel, null, 1000)
        {
            _helperModel = helperModel;
        }

        public async System.Threading.Tasks.Task<ApiResponse<RmAppGatewaySubscribeMailPieceResponseModel>> Subscribe(string userId, string mailPieceId, string productName = "")
        {
            try
            {
                // Trims before stripping invalid characters, so outer whitespace goes first. A
                // null name stays null after the null-conditional Trim and is passed on to
                // RemoveInvalidChars as null.
                productName = Utilities.RemoveInvalidChars(productName?.Trim());
                var body = new RmAppGatewaySubscribeMailPieceRequestModel(productName);
                // The token source has no timeout and is never cancelled, so this call sets no
                // deadline of its own.
                var response =
                    await PutAsync<RmAppGatewaySubscribeMailPieceRequestModel, RmAppGatewaySubscribeMailPieceResponseModel>(
                        FirebaseGatewayUrl.TrackedMailPieces(userId, mailPieceId),
                        new System.Threading.CancellationTokenSource().Token, body);

                // A failed response is only logged and is still returned to the caller.
                if (!response.IsSuccess)
                    SentryAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString,
                        response.ResponseContent, "Subscribe");

                return response;
            }
            catch (UnauthorisedException)
            {
                return new ApiResponse<RmAppGatewaySubscribeMailPieceResponseModel>().SetFailResult("Unauthorized");
            }
        }

        public async System.Threading.Tasks.Task<ApiResponse<RmAppGatewayUnsubscribeMailPieceResponseModel>> Unsubscribe(string userId, string mailPieceId)
        {
            try
            {
                // The DELETE sends an empty model; the user id and mail piece id are carried only
                // in the URL.
                var body = new RmAppGatewayUnsubscribeMailPieceRequestModel();

                var response =
                    await DeleteAsync<RmAppGatewayUnsubscribeMailPieceRequestModel, RmAppGatewayUnsubscribeMailPieceResponseModel>(
                        FirebaseGatewayUrl.TrackedMailPieces(userId, mailPieceId),
                        new System.Threading.CancellationTokenSource().Token, body);

                if (!response.IsSuccess)
                    SentryAnalyticsHelper.TrackEventNonSuccessStatusCode(GetType(), response.HttpStatusCodeString,
                        response.ResponseContent, "Unsubscribe");

                return response;
            }
            catch (UnauthorisedException)
            {
                return new ApiResponse<RmAppGatewayUnsubscribeMailPieceResponseModel>().SetFailResult("Unauthorized");
            }
        }

        /// <summary>
        /// The token is sent through the custom header below instead of the standard auth flow.
        /// </summary>
        public override bool RequiresAuthToken() => false;

        /// <summary>
        /// Allows a 2xx reply with no body to count as success.
        /// </summary>
        public override bool SetSuccessResultForEmptyResponseContent => true;

        /// <summary>
        /// Reads the access token from the helper model on each call, so the current token is sent.
        /// </summary>
        public override Dictionary<string, string> SetHeaders()
        {
            return new Dictionary<string, string>
            {
                {
                    "accessToken", _helperModel.AccessToken
                }
            };
        }

        /// <summary>
        /// No API-specific error mapping is applied to this service.
        /// </summary>
        public override IApiErrorMapper GetApiErrorMapper() => null;
    }
}
