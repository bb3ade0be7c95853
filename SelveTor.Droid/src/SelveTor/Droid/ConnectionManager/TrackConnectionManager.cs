/*
 * Fetches tracking data for an item: its events, a signature image, a safe-place image and a
 * separate Torvevio request. Each public method wraps its request in an action that calls
 * GetHelperModel when it runs. The action is sent at once unless offline mode finds the
 * ProgressToken not valid, in which case it is stored in queuedTask and a ProgressToken refresh is
 * awaited. Offline, GetHelperModel supplies the anon or anon-protected client id with the bearer
 * ProgressToken; online, it uses the tracking client id. So every request in this class checks and
 * sends the same token type.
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
    public class TrackConnectionManager : AnonConnectionManager
    {
        /// <summary>
        /// Taken from the "Tracking ClientId" keychain entry once at construction, and only
        /// online-mode models use it.
        /// </summary>
        private string trackingClientId;

        public TrackConnectionManager(BaseActivity activity, bool isOfflineMode)
            : base(activity, isOfflineMode)
        {
            trackingClientId = new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key;
        }

        public async Task StartTrackingRequestAsync(string referenceNumber, string postcode = null, bool protectedJourney = false)
        {
            System.Action action = new System.Action(() =>
            {
                // GetHelperModel runs inside the action, so a deferred request reads the token
                // stored after the refresh, not the one that failed validation.
                var httpClientRequestTrackingEvents = new HttpClientRequestTrackingEvents(parentActivity as INetworkAndHttpClient<TrackingEventsApiModel>, GetHelperModel(protectedJourney));
                // postcode is null when the caller gives none and is passed on as is.
                httpClientRequestTrackingEvents.StartRequestEvents(referenceNumber, postcode);
                
            });

            // Reset so that a previously queued action cannot remain in queuedTask when this call
            // sends immediately.
            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.ProgressToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.ProgressToken);
            }
            else
            {
                action?.Invoke();
            }
        }
        
        public async Task StartTrackingSignatureRequestAsync(string referenceNumber, bool protectedJourney = false)
        {
            System.Action action = new System.Action(() =>
            {
                HttpHelperModel httpHelperModel = GetHelperModel(protectedJourney);
                var httpClientRequestTrackingSignature = new HttpClientRequestTrackingSignature(parentActivity as INetworkAndHttpClient<TrackingSignatureApiModel>, httpHelperModel);
                // protectedJourney reaches both the helper model and the signature request itself.
                httpClientRequestTrackingSignature.StartRequestSignatureImage(referenceNumber, protectedJourney);
            });

            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.ProgressToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.ProgressToken);
            }
            else
            {
                action?.Invoke();
            }
        }
        
        public async Task StartTrackingSafePlaceRequestAsync(string imageHref, bool protectedJourney = false)
        {
            System.Action action = new System.Action(() =>
            {
                HttpHelperModel httpHelperModel = GetHelperModel(protectedJourney);
                var httpClientRequestTrackingSafePlace = new HttpClientRequestTrackingSafePlace(parentActivity as INetworkAndHttpClient<TrackingSafePlaceApiModel>, httpHelperModel);
                // imageHref is passed unchanged to the safe-place request, which also receives
                // protectedJourney.
                httpClientRequestTrackingSafePlace.StartRequestSafePlace(imageHref, protectedJourney);
            });

            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.ProgressToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.ProgressToken);
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>
        /// Same flow for passport items, using ProgressToken and the TORVEVIO request type.
        /// </summary>
        public async Task StartTorvevioTrackingRequestAsync(string referenceNumber, string postcode = null, bool protectedJourney = false)
        {
            System.Action action = new System.Action(() =>
            {
                var httpClientRequestTrackingTorvevio = new HttpClientRequestTrackingTorvevio(parentActivity as INetworkAndHttpClient<TrackingTorvevioApiModel>, GetHelperModel(protectedJourney));
                httpClientRequestTrackingTorvevio.StartRequestTorvevio(referenceNumber, postcode);
            });

            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.ProgressToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.ProgressToken);
            }
            else
            {
                action?.Invoke();
            }
        }

        private HttpHelperModel GetHelperModel(bool protectedJourney = false)
        {
            HttpHelperModel httpHelperModel;

            if (isOfflineMode)
            {
                // Example: offline with protectedJourney true gives AnonProtectedClientId and true
                // in the model, and with false it gives AnonClientId and false.
                httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, protectedJourney ? AnonProtectedClientId : AnonClientId, null, protectedJourney);
                AnonToken anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.ProgressToken);
                httpHelperModel.AccessToken = anonToken.Value;
                httpHelperModel.TokenType = "Bearer";
                httpHelperModel.IsInsideLoggedInArea = false;
            }
            else
            {
                // Online mode ignores protectedJourney and always passes false.
                httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, trackingClientId, null, false);
            }

            return httpHelperModel;
        }
    }
}
