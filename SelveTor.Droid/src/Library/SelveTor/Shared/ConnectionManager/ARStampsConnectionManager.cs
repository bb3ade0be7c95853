/*
 * Fetches the embedded digital message media for a reference through
 * EmbeddedDigitalMessagesService. In offline mode the call uses the anonymous client id and a
 * stored PennyBlack bearer token, first refreshing and saving that token when it is missing or
 * expired. Otherwise it uses the client id read from the key chain under PennyBlackEDM. Status
 * updates from the service are re-raised through the base class event.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Encryption.Anon;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Shared.Helper;

namespace Library.SelveTor.Shared.ConnectionManager
{
    public class ARStampsConnectionManager : AnonConnectionService
    {
        private readonly string pennyBlackClientId;

        public ARStampsConnectionManager(bool isOfflineMode, HttpClient httpClient) : base(isOfflineMode, httpClient)
        {
            pennyBlackClientId = new KeyChainHelper().GetKeyChainValue("PennyBlackEDM").Key;            
        }

        public async Task<ApiResponse<EmbeddedDigitalMessagesResponse>> GetVideoPathAsync(string referenceId, string deviceId, int platformId)
        {
            // Only offline mode needs the anonymous token; a failed refresh returns its error
            // message and code without calling the service.
            if (IsOfflineMode && !IsTokenValid(AnonTokenType.PennyBlack))
            {
                var anonTokenResponse = await RefreshTokenAsync(AnonTokenType.PennyBlack, deviceId);
                if (anonTokenResponse.IsSuccess)
                {
                    // The refresh set the token type to PennyBlack, so SaveToken stores it under
                    // that type before GetResponse reads it back.
                    SaveToken(anonTokenResponse.ResponseBody.AccessToken, anonTokenResponse.ResponseBody.ExpiresIn);
                    return await GetResponse();
                }

                return new ApiResponse<EmbeddedDigitalMessagesResponse>()
                    .SetFailResult(anonTokenResponse.ErrorMessage, anonTokenResponse.ErrorCode);
            }

            return await GetResponse();

            // Builds the request settings at call time, so after a refresh the newly saved token
            // is the one read.
            Task<ApiResponse<EmbeddedDigitalMessagesResponse>> GetResponse()
            {
                HttpHelperModel helperModel;
                if (IsOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(null, AnonClientId, null, false);

                    var token = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.PennyBlack);
                    helperModel.AccessToken = token.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(null, pennyBlackClientId, null, false);
                }

                var service = new EmbeddedDigitalMessagesService(HttpInstance, helperModel);
                service.OnApiStatusUpdate += AnonLoginService_OnApiStatusUpdate;
                return service.GetMediaAsync(platformId, referenceId);
            }
        }
    }
}
