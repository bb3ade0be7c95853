/*
 * Starts the in-flight redelivery and tracking web requests, all through one pattern. Each public
 * method builds its request as a local function that captures its arguments and clears any waiting
 * request. It then either runs the request at once or, in offline mode with a missing or expired
 * token, parks it in queuedTask and awaits a token refresh from the base class. A parked request
 * runs later from RefreshToken_Success, after the new token has been saved. Offline requests carry
 * the stored anonymous token as a Bearer token and are marked outside the logged-in area; online
 * requests use a helper model built from the activity.
 */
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
    public class InflightConnectionManager : AnonConnectionManager
    {
        /// <summary>
        /// Read from the same "Anon Login" key as the base class's AnonClientId; the offline helper
        /// models here are built with this copy.
        /// </summary>
        private string anonClientId;

        public InflightConnectionManager(BaseActivity activity, bool isOfflineMode) : base(activity, isOfflineMode)
        {
            anonClientId = new KeyChainHelper().GetKeyChainValue("Anon Login").Key;
        }

        public async Task StartOfficeOptionRequestAsync(string postcode, bool hasDeliveryOffice, bool hasPostOffice)
        {
            // A local function, so the same code can run immediately or later from queuedTask with
            // the caller's arguments.
            void request()
            {
                var requestToken = parentActivity as INetworkAndHttpClient<ServicesNearYouModel>;

                HttpHelperModel helperModel;
                if (isOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, anonClientId);
                    // In offline mode a RedeliveryOptions token has been stored by this point:
                    // either IsTokenValid just passed, or SaveToken stored one just before the
                    // queued call.
                    var redeliveryToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RedeliveryOptions);
                    helperModel.AccessToken = redeliveryToken.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    // Online redelivery requests pass no client id, unlike the tracking request
                    // below.
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }

                var timeoutNotification = new HttpClientRequestRedeliveryInflightOffice(requestToken, helperModel);
                timeoutNotification.StartRequestOffice(postcode, hasDeliveryOffice, hasPostOffice);
            }

            // Clearing first drops any request still waiting from an earlier call, so at most one
            // request waits for a token.
            queuedTask = null;
            // Outside offline mode the && short-circuits, so no token check is made at all.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.RedeliveryOptions))
            {
                queuedTask = request;
                // The office request is not sent here; it runs only once RefreshToken_Success is
                // invoked, and it is dropped on RefreshToken_Failed.
                await RefreshTokenAsync(AnonTokenType.RedeliveryOptions);
            }
            else
            {
                request();
            }
        }

        public async Task StartOptionsSubmitRequestAsync(string mailpieceId, string postcode, RIOptionsPostOptionDetails optionDetails,
            RIOptionsPostAddress address, RIOptionsPostSafeplaceDetails safeplace)
        {
            void request()
            {
                var requestToken = parentActivity as INetworkAndHttpClient<RedeliveryInflightOptionsPostModel>;
                HttpHelperModel helperModel;
                if (isOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, anonClientId);
                    var redeliveryToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RedeliveryOptions);
                    helperModel.AccessToken = redeliveryToken.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }

                var timeoutNotification = new HttpClientRequestRedeliveryInflightOptionsPost(requestToken, helperModel);
                // All five form arguments are captured by the closure, so a queued submit sends
                // the values given at call time.
                timeoutNotification.StartRequestOptionsPost(mailpieceId, postcode, optionDetails, address, safeplace);
            }

            queuedTask = null;
            // This check gates on the RedeliveryOptions token like the office request, and both
            // share the one queuedTask slot, so starting one while the other waits drops the
            // other.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.RedeliveryOptions))
            {
                queuedTask = request;
                await RefreshTokenAsync(AnonTokenType.RedeliveryOptions);
            }
            else
            {
                request();
            }
        }

        public async Task StartNeighbourOptionRequestAsync(string originalPostcode, string neighbourPostcode)
        {
            void request()
            {
                var requestToken = parentActivity as INetworkAndHttpClient<RedeliveryInflightOptionsNeighbourModel>;
                HttpHelperModel helperModel;
                if (isOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, anonClientId);
                    var redeliveryToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RedeliveryOptions);
                    helperModel.AccessToken = redeliveryToken.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }

                var timeoutNotification = new HttpClientRequestRedeliveryInflightNeighbour(requestToken, helperModel);
                timeoutNotification.StartRequestNeighbour(originalPostcode, neighbourPostcode);
            }

            queuedTask = null;
            // Neighbour lookups also gate on RedeliveryOptions rather than a separate token type.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.RedeliveryOptions))
            {
                queuedTask = request;
                await RefreshTokenAsync(AnonTokenType.RedeliveryOptions);
            }
            else
            {
                request();
            }
        }

        public async Task StartOptionsGetRequestAsync(string refNumber, string postcode)
        {
            void request()
            {
                // The activity receives the result through INetworkAndHttpClient of
                // RedeliveryInflightOptionsModel; if it does not implement that interface, the
                // cast gives null.
                var requestToken = parentActivity as INetworkAndHttpClient<RedeliveryInflightOptionsModel>;
                HttpHelperModel helperModel;
                if (isOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, anonClientId);
                    var redeliveryToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RedeliveryOptions);
                    helperModel.AccessToken = redeliveryToken.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }

                var timeoutNotification = new HttpClientRequestRedeliveryInflightOptionsGet(requestToken, helperModel);
                timeoutNotification.StartRequestOptionsGet(refNumber, postcode);
            }

            queuedTask = null;
            if (isOfflineMode && !IsTokenValid(AnonTokenType.RedeliveryOptions))
            {
                queuedTask = request;
                await RefreshTokenAsync(AnonTokenType.RedeliveryOptions);
            }
            else
            {
                request();
            }
        }

        public async Task StartTrackingRequestAsync(string referenceNumber)
        {
            // Read once per call, before the local function, so the immediate and the queued run
            // both use the same tracking client id in online mode.
            var trackingClientId = new KeyChainHelper().GetKeyChainValue("Tracking ClientId").Key;
            void request()
            {
                var requestToken = parentActivity as INetworkAndHttpClient<TrackingEventsApiModel>;
                HttpHelperModel helperModel;
                if (isOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, anonClientId);
                    // Tracking requests use the Tracking token instead of RedeliveryOptions,
                    // matching the type that is checked and refreshed below.
                    var trackingToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.Tracking);
                    helperModel.AccessToken = trackingToken.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, trackingClientId);
                }

                var timeoutNotification = new HttpClientRequestTrackingEvents(requestToken, helperModel);
                timeoutNotification.StartRequestEvents(referenceNumber, null);
            }

            queuedTask = null;
            // A Tracking refresh takes the protected-type branch of RefreshTokenAsync, which uses
            // the edge-server client id and passes shouldSucceedOnce.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.Tracking))
            {
                queuedTask = request;
                await RefreshTokenAsync(AnonTokenType.Tracking);
            }
            else
            {
                request();
            }
        }

        public async Task StartOptionsAvailabilityRequestAsync(string referenceNumber)
        {
            void request()
            {
                var requestToken = parentActivity as INetworkAndHttpClient<RedeliveryInflightOptionsAvailabilityModel>;
                HttpHelperModel helperModel;
                if (isOfflineMode)
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity, anonClientId);
                    var redeliveryToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RedeliveryOptions);
                    helperModel.AccessToken = redeliveryToken.Value;
                    helperModel.TokenType = "Bearer";
                    helperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    helperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }

                var timeoutNotification = new HttpClientRequestRedeliveryInflightOptionsAvailability(requestToken, helperModel);
                timeoutNotification.StartRequestOptionsAvailability(referenceNumber);
            }

            queuedTask = null;
            if (isOfflineMode && !IsTokenValid(AnonTokenType.RedeliveryOptions))
            {
                queuedTask = request;
                // If the refresh ends in RefreshToken_Failed, this availability request is never
                // sent.
                await RefreshTokenAsync(AnonTokenType.RedeliveryOptions);
            }
            else
            {
                request();
            }
        }
    }
}
