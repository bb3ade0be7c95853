/*
 * Validates a stamp barcode by running a request through an action that builds its HttpHelperModel
 * only when it runs. Offline mode uses the SendItemDetailsToToken bearer token, and when that
 * token is not valid it defers the action into queuedTask behind a token refresh. Online mode
 * sends at once with the tracking client id.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Encryption.Anon;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using System.Threading.Tasks;

namespace SelveTor.Droid.ConnectionManager
{
    public class StampValidateConnectionManager : AnonConnectionManager
    {
        /// <summary>
        /// Read from the "Tracking ClientId" keychain entry at construction, and used only for
        /// online-mode models.
        /// </summary>
        private string trackingClientId;

        public StampValidateConnectionManager(BaseActivity activity, bool isOfflineMode)
            : base(activity, isOfflineMode)
        {
            trackingClientId = new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key;
        }


        public async Task StartRequestStampValidate(string stampBarcode, bool protectedJourney = false)
        {
            System.Action action = new System.Action(() =>
            {
                var httpClientRequestStampValidate = new HttpClientRequestStampValidate(parentActivity as INetworkAndHttpClient<StampValidateResponseApiModel>, GetHelperModel(protectedJourney));
                httpClientRequestStampValidate.StartRequestStampValidate(stampBarcode);
            });

            // Cleared so that an action from an earlier call is not left queued when this one runs
            // at once.
            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.SendItemDetailsToToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.SendItemDetailsToToken);
            }
            else
            {
                action();
            }
        }
        
        private HttpHelperModel GetHelperModel(bool protectedJourney = false)
        {
            HttpHelperModel httpHelperModel;

            if (isOfflineMode)
            {
                // protectedJourney picks AnonProtectedClientId over AnonClientId and is also
                // passed on to the model. The token type read here matches the one checked in
                // StartRequestStampValidate.
                httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, protectedJourney ? AnonProtectedClientId : AnonClientId, null, protectedJourney);
                AnonToken anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.SendItemDetailsToToken);
                httpHelperModel.AccessToken = anonToken.Value;
                httpHelperModel.TokenType = "Bearer";
                httpHelperModel.IsInsideLoggedInArea = false;
            }
            else
            {
                // Online mode passes false here whatever protectedJourney the caller gave.
                httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, trackingClientId, null, false);
            }

            return httpHelperModel;
        }
    }
}
