/*
 * Base for connections that call APIs anonymously, holding the HttpClient, the offline flag and
 * the anonymous client id from the key chain. Its AnonLoginService fetches anonymous tokens. That
 * service's status updates, like those of services hooked by subclasses, are re-raised as this
 * object's OnApiStatusUpdate. Tokens live in the key chain per AnonTokenType: RefreshTokenAsync
 * requests one and records its type, SaveToken then stores under that recorded type, and
 * IsTokenValid checks one for presence and expiry.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Shared.Helper;

namespace Library.SelveTor.Shared.ConnectionManager
{
    public class AnonConnectionService
    {
        protected HttpClient HttpInstance;
        protected readonly string AnonClientId;
        protected readonly bool IsOfflineMode;
        /// <summary>
        /// Written by RefreshTokenAsync and read by SaveToken, so a refresh must come before the
        /// save it belongs to.
        /// </summary>
        protected AnonTokenType TokenToRefresh;

        private AnonLoginService anonLoginService;

        public event EventHandler<ApiCallStatus> OnApiStatusUpdate;

        public AnonConnectionService(bool isOfflineMode, HttpClient httpInstance)
        {
            HttpInstance = httpInstance;

            IsOfflineMode = isOfflineMode;
            AnonClientId = new KeyChainHelper().GetKeyChainValue("Anon Login").Key;

            // The login service is built with the anonymous client id and no context.
            anonLoginService = new AnonLoginService(httpInstance, BaseHelper.CreateHttpHelperModel(null, AnonClientId, null, false));
            anonLoginService.OnApiStatusUpdate += AnonLoginService_OnApiStatusUpdate;
        }

        /// <summary>
        /// The sender is replaced by this object, so listeners see the connection, not the inner
        /// service.
        /// </summary>
        protected void AnonLoginService_OnApiStatusUpdate(object sender, ApiCallStatus e)
        {
            OnApiStatusUpdate?.Invoke(this, e);
        }

        protected void SaveToken(string token, long expirationTime)
        {
            var time = DateTime.UtcNow;
            // Expiry is counted in seconds from now in UTC: an ExpiresIn of 3600 stores a time one
            // hour ahead.
            var expDateTime = time.AddSeconds(expirationTime);
            LoginTokenHelper.AddAnonToken(new KeyChainHelper(), TokenToRefresh, token, expDateTime.ToString());
        }

        protected bool IsTokenValid(AnonTokenType tokenType)
        {
            var anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), tokenType);
            // The expiry is stored from UTC time and compared here with UTC time.
            return anonToken != null && (DateTime.UtcNow < anonToken.ExpirationTime);
        }

        protected Task<ApiResponse<Portable.Models.Login.AnonLoginResultModel>> RefreshTokenAsync(AnonTokenType anonTokenType, string deviceId)
        {
            TokenToRefresh = anonTokenType;

            // Each token type picks its own login model; any other type yields null.
            switch (anonTokenType)
            {
                case (AnonTokenType.Torvevio):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonTorvevioModel>(deviceId);
                case (AnonTokenType.UiTracking):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonTrackingModel>(deviceId);
                case (AnonTokenType.UiRedeliveryOptions):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonRedeliveryOptionsModel>(deviceId);
                case (AnonTokenType.UiRedelivery):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonRedeliveryModel>(deviceId);
                case (AnonTokenType.PennyBlack):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonPennyBlackModel>(deviceId);
                case (AnonTokenType.SenderLogos):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonSenderLogoModel>(deviceId);
                case (AnonTokenType.UiStamps):
                    return anonLoginService?.StartRequest_GetTokenAsync<Portable.Models.Login.AnonStampValidateModel>(deviceId);
            }

            return null;
        }
    }
}
