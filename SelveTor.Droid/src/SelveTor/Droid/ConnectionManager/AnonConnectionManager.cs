/*
 * Base for connection managers whose requests need an anonymous access token first. A subclass
 * checks IsTokenValid for a token type. If the token is missing or expired, it parks its request
 * in queuedTask and awaits RefreshTokenAsync, which records the type in tokenToRefresh and asks
 * for a new token through the parent activity. RefreshToken_Success saves the token under that
 * recorded type and runs the parked request. RefreshToken_Failed drops the parked request. Tokens
 * are kept in the key chain through LoginTokenHelper and are read afresh on each check.
 */
using System;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.HttpClientRequest.WithoutClientRequestBase;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Encryption.Anon;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.ConnectionManager
{
    public abstract class AnonConnectionManager
    {
        /// <summary>
        /// Set by RefreshTokenAsync and read by SaveToken, so a saved token is filed under the type
        /// of the most recent refresh call.
        /// </summary>
        protected AnonTokenType tokenToRefresh;
        protected string AnonClientId;
        protected string AnonProtectedClientId;
        /// <summary>
        /// Single slot for the request waiting on a token; assigning it replaces any earlier
        /// waiting request.
        /// </summary>
        protected Action queuedTask;

        protected readonly bool isOfflineMode;
        protected readonly BaseActivity parentActivity;

        public AnonConnectionManager(BaseActivity activity, bool isOfflineMode)
        {
            parentActivity = activity;
            this.isOfflineMode = isOfflineMode;
            // The two client ids are read once here: one for protected types (Tracking, Torvevio,
            // StampValidate) and one for the rest.
            AnonClientId = new KeyChainHelper().GetKeyChainValue("Anon Login").Key;
            AnonProtectedClientId = new KeyChainHelper().GetKeyChainValue("Anon Login Edge Server").Key;
        }

        /// <summary>
        /// Turns a lifetime in seconds into an absolute UTC expiry, stored as the DateTime's string
        /// form: an expirationTime of 3600 at 10:00 UTC is stored as 11:00 UTC.
        /// </summary>
        protected void SaveToken(string token, long expirationTime)
        {
            var expiryTimeSeconds = DateTime.UtcNow.AddSeconds(expirationTime);
            LoginTokenHelper.AddAnonToken(new KeyChainHelper(), tokenToRefresh, token, expiryTimeSeconds.ToString());
        }

        /// <summary>
        /// A token counts as valid only if one is stored and the current UTC time is strictly
        /// before its expiry; at the exact expiry instant it is already invalid.
        /// </summary>
        protected bool IsTokenValid(AnonTokenType tokenType)
        {
            var anontoken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), tokenType);

            return (anontoken != null && DateTime.UtcNow < anontoken.ExpirationTime);
        }

        protected async Task RefreshTokenAsync(AnonTokenType anonTokenType)
        {
            tokenToRefresh = anonTokenType;

            var requestToken =  parentActivity as INetworkAndHttpClient<AnonLoginResultModel>;
            bool shouldSucceedOnce = true;
            // Tracking, ProgressToken, Torvevio, AnonToken, StampValidate and
            // SendItemDetailsToToken are requested with the edge-server client id; every other
            // type uses the plain anonymous client id.
            var request = 
                anonTokenType == AnonTokenType.Tracking || anonTokenType == AnonTokenType.ProgressToken || anonTokenType == AnonTokenType.Torvevio || anonTokenType == AnonTokenType.AnonToken || anonTokenType == AnonTokenType.StampValidate || anonTokenType == AnonTokenType.SendItemDetailsToToken ?
                new HttpClientRequestAnonLogin(requestToken, BaseHelper.CreateHttpHelperModel(parentActivity, AnonProtectedClientId))
                :
                new HttpClientRequestAnonLogin(requestToken, BaseHelper.CreateHttpHelperModel(parentActivity, AnonClientId));
            string deviceIdentifier = DeviceHelper.GetIdentifier();

            // Each case picks the model type for the token request; with no default case, an
            // unmatched type sends no request and any queued task stays waiting.
            switch (anonTokenType)
            {
                case AnonTokenType.Tracking:
                case AnonTokenType.ProgressToken:
                    // Only Tracking, Torvevio and StampValidate pass shouldSucceedOnce; the other
                    // types use the default.
                    await request.StartRequest_GetTokenAsync<AnonTrackingModel>(anonTokenType, deviceIdentifier, shouldSucceedOnce);
                    break;
                case AnonTokenType.RedeliveryOptions:
                    await request.StartRequest_GetTokenAsync<AnonRedeliveryOptionsModel>(anonTokenType, deviceIdentifier);
                    break;
                case AnonTokenType.Redelivery:
                case AnonTokenType.RefreshAndShareToken:
                    await request.StartRequest_GetTokenAsync<AnonRedeliveryModel>(anonTokenType, deviceIdentifier);
                    break;
                case AnonTokenType.PennyBlack:
                case AnonTokenType.PennyBlackEDMToken:
                    await request.StartRequest_GetTokenAsync<AnonPennyBlackModel>(anonTokenType, deviceIdentifier);
                    break;
                case AnonTokenType.SenderLogo:
                case AnonTokenType.SendersLogoToken:
                    await request.StartRequest_GetTokenAsync<AnonSenderLogoModel>(anonTokenType, deviceIdentifier);
                    break;
                case AnonTokenType.Torvevio:
                case AnonTokenType.AnonToken:
                    await request.StartRequest_GetTokenAsync<AnonTorvevioModel>(anonTokenType, deviceIdentifier, shouldSucceedOnce);
                    break;
                case AnonTokenType.StampValidate:
                case AnonTokenType.SendItemDetailsToToken:
                    await request.StartRequest_GetTokenAsync<AnonStampValidateModel>(anonTokenType, deviceIdentifier, shouldSucceedOnce);
                    break;

            }
        }
        /// <summary>
        /// Saves first because the queued request reads its Bearer token back from the key chain;
        /// the slot is then cleared so the request runs once per successful refresh.
        /// </summary>
        public void RefreshToken_Success(AnonLoginResultModel model)
        {
            SaveToken(model.AccessToken, model.ExpiresIn);

            if (queuedTask != null)
            {
                queuedTask();
                queuedTask = null;
            }
        }

        public void RefreshToken_Failed()
        {
            // A failed refresh discards the waiting request without running it.
            queuedTask = null;
        }
    }
}
