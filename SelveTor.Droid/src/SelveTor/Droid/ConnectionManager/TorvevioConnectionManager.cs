using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;

namespace SelveTor.Droid.ConnectionManager
{
    /// <summary>
    /// Runs the passport-number check. In offline mode it first makes sure there is a valid Torvevio
    /// anonymous token.
    /// </summary>
    public class TorvevioConnectionManager : AnonConnectionManager
    {
        protected readonly BaseActivity activity;

        string trackingClientId;

        public TorvevioConnectionManager(BaseActivity activity, bool isOfflineMode) : base(activity, isOfflineMode)
        {
            this.activity = activity;
            trackingClientId = new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key;
        }

        public async Task StartTorvevioValidatePanNumbertAsync(string referenceNumber, bool protectedJourney = false)
        {
            void request()
            {
                var validatePanNumber = new HttpClientRequestTrackingValidatePanNumber(activity as INetworkAndHttpClient<TrackingTorvevioErrorModel>, GetHelperModel(protectedJourney));
                validatePanNumber.StartRequestValidatePanNumber(referenceNumber);
            }

            // Any task left over from an earlier call is dropped, so a late token response cannot
            // run a stale request.
            queuedTask = null;
            if (isOfflineMode && !IsTokenValid(AnonTokenType.Torvevio))
            {
                // The request is queued before the fetch starts, so it is already in place when
                // the success callback fires.
                queuedTask = request;
                await RefreshTokenAsync(AnonTokenType.Torvevio);
            }
            else
            {
                request();
            }
        }

        /// <summary>
        /// In offline mode the stored Torvevio token is sent as a Bearer token outside the logged-in
        /// area; otherwise the tracking client id is used.
        /// </summary>
        private HttpHelperModel GetHelperModel(bool protectedJourney = false)
        {
            HttpHelperModel helperModel;
            if (isOfflineMode)
            {
                // A protected journey uses the edge-server client id, the same one used to fetch
                // the Torvevio token.
                helperModel = BaseHelper.CreateHttpHelperModel(activity, protectedJourney ? AnonProtectedClientId : AnonClientId, ProtectedJourney: protectedJourney);
                var torvevioToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.Torvevio);
                // This reads the keychain when the request is built, so the queued path picks up
                // the token saved just before it.
                helperModel.AccessToken = torvevioToken.Value;
                helperModel.TokenType = "Bearer";
                helperModel.IsInsideLoggedInArea = false;
            }
            else
            {
                helperModel = BaseHelper.CreateHttpHelperModel(activity, trackingClientId);
            }

            return helperModel;
        }

    }
}
