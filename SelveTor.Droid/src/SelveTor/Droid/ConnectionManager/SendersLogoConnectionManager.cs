/*
 * Starts the senders-logo tracking request by wrapping it in the inherited queuedTask and running
 * it directly, unless offline mode has an invalid SendersLogo token, in which case only the token
 * refresh is awaited here. The request's HttpHelperModel uses the stored anonymous bearer token
 * for anonymous users and the "Tracking ClientId" keychain entry otherwise.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Encryption.Anon;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using System;
using System.Threading.Tasks;

namespace SelveTor.Droid.ConnectionManager
{
    public class SendersLogoConnectionManager : AnonConnectionManager
    {
        public SendersLogoConnectionManager(BaseActivity activity, bool isOfflineMode) : base(activity, isOfflineMode)
        {
        }

        public async Task StartTrackingSendersLogoRequestAsync()
        {
            // The helper model is built inside the action, so it reads the token that is stored
            // when the action runs rather than at call time.
            queuedTask = new Action(() =>
            {
                new HttpClientRequestTrackingSendersLogo(
                        parentActivity as Library.SelveTor.Portable.Interfaces.INetworkAndHttpClient<SenderLogoMappingModel>,
                        CreateSendersLogoHttpHelperModel())
                    .StartRequestLogos();
            });

            // The need for a refresh is decided by isOfflineMode, while the choice of helper model
            // is decided separately by LoginTokenHelper.IsAnonymousUser.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.SendersLogoToken))
                await RefreshTokenAsync(AnonTokenType.SendersLogoToken);
            else
            {
                queuedTask?.Invoke();
                // Reset so the same request isn't sent again by a later invocation.
                queuedTask = null;
            }
        }

        private HttpHelperModel CreateSendersLogoHttpHelperModel()
        {
            if (LoginTokenHelper.IsAnonymousUser)
            {
                var httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, AnonClientId);

                var accessToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.SendersLogoToken);
                httpHelperModel.AccessToken = accessToken.Value;
                httpHelperModel.TokenType = "Bearer";
                httpHelperModel.IsInsideLoggedInArea = false;

                return httpHelperModel;
            }
            return CreateHttpHelperModel();
        }

        private HttpHelperModel CreateHttpHelperModel()
        {
            return BaseHelper.CreateHttpHelperModel(parentActivity,
                new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key);
        }
    }
}
