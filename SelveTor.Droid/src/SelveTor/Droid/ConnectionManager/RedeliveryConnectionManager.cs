/*
 * Sends three redelivery requests, for delivery dates, a schedule and nearby offices, and each
 * follows the same pattern. Each public method wraps its request in an action that builds an
 * HttpHelperModel and passes it to a request class, together with the activity cast to the
 * matching callback interface. In offline mode the model carries the anon client id and a bearer
 * RefreshAndShareToken and is marked as outside the logged-in area, and otherwise the activity's
 * default model is used. When offline and that token is not valid, the action is stored in
 * queuedTask and a token refresh is awaited instead of sending the request.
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
    public class RedeliveryConnectionManager : AnonConnectionManager
    {
        /// <summary>
        /// Read once from the "Anon Login" keychain entry at construction, and used only when
        /// building offline-mode models.
        /// </summary>
        private readonly string _anonClientId;
        
        public RedeliveryConnectionManager(BaseActivity activity, bool isOfflineMode)
            : base(activity, isOfflineMode)
        {
            _anonClientId = new KeyChainHelper().GetKeyChainValue("Anon Login").Key;
        }

        public async Task StartRequestDeliveryDates(string postcode, string dateOnCard)
        {
            // The token is read inside the action, not when StartRequestDeliveryDates is called,
            // so a deferred action sends whatever token is stored at the moment it finally runs.
            System.Action action = new System.Action(() =>
            {
                // The cast yields null if parentActivity does not implement this generic interface, and that
                // null is passed on unchanged.
                var httpClient = parentActivity as INetworkAndHttpClient<RedeliveryDatesModel>;
                HttpHelperModel httpHelperModel;

                if (isOfflineMode)
                {
                    httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, _anonClientId);
                    AnonToken anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RefreshAndShareToken);
                    httpHelperModel.AccessToken = anonToken.Value;
                    httpHelperModel.TokenType = "Bearer";
                    httpHelperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }
                new HttpClientRequestRedeliveryDates(httpClient, httpHelperModel).StartRequestDeliveryDates(postcode, dateOnCard);
            });
            // Cleared first so that an action queued by an earlier call does not stay in
            // queuedTask when this call sends at once.
            queuedTask = null;

            // Example: offline with an invalid RefreshAndShareToken, the action is stored and
            // RefreshTokenAsync is awaited, and this method sends nothing itself. Online, or
            // offline with a valid token, the request goes out immediately.
            if (isOfflineMode && !IsTokenValid(AnonTokenType.RefreshAndShareToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.RefreshAndShareToken);
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>
        /// Same flow as StartRequestDeliveryDates, sending the given schedule model.
        /// </summary>
        public async Task StartRequestSchedule(RedeliveryRequestModel model)
        {
            System.Action action = new System.Action(() =>
            {
                var httpClient = parentActivity as INetworkAndHttpClient<RedeliveryScheduleRequestModel>;
                HttpHelperModel httpHelperModel;

                if (isOfflineMode)
                {
                    httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, _anonClientId);
                    AnonToken anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RefreshAndShareToken);
                    httpHelperModel.AccessToken = anonToken.Value;
                    httpHelperModel.TokenType = "Bearer";
                    httpHelperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }
                new HttpClientRequestRedeliverySchedule(httpClient, httpHelperModel).StartRequestSchedule(model);
            });
            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.RefreshAndShareToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.RefreshAndShareToken);
            }
            else
            {
                action?.Invoke();
            }
        }

        /// <summary>
        /// Same flow again, and both flags are passed unchanged to the office request.
        /// </summary>
        public async Task StartRequestOffice(string postcode, bool hasDeliveryOffice, bool hasPostOffice)
        {
            System.Action action = new System.Action(() =>
            {
                var httpClient = parentActivity as INetworkAndHttpClient<ServicesNearYouModel>;
                HttpHelperModel httpHelperModel;

                if (isOfflineMode)
                {
                    httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity, _anonClientId);
                    AnonToken anonToken = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.RefreshAndShareToken);
                    httpHelperModel.AccessToken = anonToken.Value;
                    httpHelperModel.TokenType = "Bearer";
                    httpHelperModel.IsInsideLoggedInArea = false;
                }
                else
                {
                    httpHelperModel = BaseHelper.CreateHttpHelperModel(parentActivity);
                }
                new HttpClientRequestRedeliveryOffice(httpClient, httpHelperModel).StartRequestOffice(postcode, hasDeliveryOffice, hasPostOffice);
            });
            queuedTask = null;

            if (isOfflineMode && !IsTokenValid(AnonTokenType.RefreshAndShareToken))
            {
                queuedTask = action;
                await RefreshTokenAsync(AnonTokenType.RefreshAndShareToken);
            }
            else
            {
                action?.Invoke();
            }
        }
    }
}
