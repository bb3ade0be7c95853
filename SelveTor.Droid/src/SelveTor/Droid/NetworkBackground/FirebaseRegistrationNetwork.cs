/*
 * Registers the device's Firebase messaging token with the Azure device registration service when
 * a newly received token differs from the one last registered, then subscribes the user to email.
 * DoesAppNeedToRefreshToken compares the new and stored tokens in shared preferences and starts
 * AzureDeviceRegistration and AzureSubscriptionEmail without awaiting them. A successful
 * registration writes the token under StoredFirebaseMessagingToken, so later checks see the tokens
 * as equal, and clears the device-registration flag in NetworkCallLockManager. Each method logs
 * its own exceptions.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.Preference;
using Library.SelveTor.Portable.Models.Azure;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Network.HttpClientRequest.Firebase;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using System.Net.Http;
using System.Text;

namespace SelveTor.Droid.NetworkBackground
{
    public class FirebaseRegistrationNetwork
    {
        /// <summary>
        /// Preference key for the token last registered successfully; it is compared with the value
        /// under NewFirebaseMessagingToken to decide whether to register again.
        /// </summary>
        public const string StoredFirebaseMessagingToken = "StoredFirebaseMessagingToken";

        private readonly Context _context;

        public FirebaseRegistrationNetwork(Context context)
        {
            _context = context;
        }

        public void DoesAppNeedToRefreshToken()
        {
            try
            {
                // Nothing is registered until a Bearer token exists in the key chain.
                var (key, _) = new KeyChainHelper().GetKeyChainValue("Bearer");
                if (string.IsNullOrWhiteSpace(key))
                {
                    return;
                }

                var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(_context);
                var newFirebaseMessagingToken = sharedPreferences.GetString("NewFirebaseMessagingToken", string.Empty);
                var storedFirebaseMessagingToken = sharedPreferences.GetString(StoredFirebaseMessagingToken, string.Empty);

                // Tokens match and are non-empty: registration is repeated only when no
                // installation id is stored and no registration is running. The stored token is
                // non-empty here, so the method chosen is Put.
                if (!string.IsNullOrWhiteSpace(storedFirebaseMessagingToken) &&
                    storedFirebaseMessagingToken.Equals(newFirebaseMessagingToken))
                {
                    if (!PreferencesHelper.HasInstallationId() && !NetworkCallLockManager.IsDeviceRegistrationInProgress())
                    {
                        var azureRegisterDeviceHttpMethod = string.IsNullOrWhiteSpace(storedFirebaseMessagingToken)
                            ? HttpMethod.Post
                            : HttpMethod.Put;
                        AzureDeviceRegistration(newFirebaseMessagingToken, azureRegisterDeviceHttpMethod);
                        AzureSubscriptionEmail();
                    }
                    return;
                }

                // Reached when the tokens differ or nothing is stored; with no new token there is
                // nothing to register.
                if (string.IsNullOrWhiteSpace(newFirebaseMessagingToken) ||
                    NetworkCallLockManager.IsDeviceRegistrationInProgress())
                {
                    return;
                }

                // Post for a first registration, Put to replace one: stored "" and new "abc" gives
                // Post, stored "old" and new "abc" gives Put.
                var httpMethod = string.IsNullOrWhiteSpace(storedFirebaseMessagingToken) 
                    ? HttpMethod.Post 
                    : HttpMethod.Put;

                // Neither task is awaited, so both run concurrently and this method returns before
                // either finishes; their exceptions are caught inside them, not below.
                AzureDeviceRegistration(newFirebaseMessagingToken, httpMethod);
                AzureSubscriptionEmail();
            }
            catch (Exception exception)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), exception, nameof(DoesAppNeedToRefreshToken));
                // Releasing the flag lets a later check retry.
                NetworkCallLockManager.SetDeviceRegistrationIsNotInProgress();
            }
        }

        async Task AzureDeviceRegistration(string pushChannel, HttpMethod azureRegisterDeviceHttpMethod)
        {
            try
            {
                // Anonymous users and an empty channel return without changing the registration
                // flag.
                if (LoginTokenHelper.IsAnonymousUser || string.IsNullOrWhiteSpace(pushChannel))
                {
                    return;
                }
                var keyChainHelper = new KeyChainHelper();
                var installationId = PreferencesHelper.GetInstallationId();
                var (trackingClientId, _) = keyChainHelper.GetKeyChainValue("Tracking ClientId");
                var (registrationClientSecret, _) = keyChainHelper.GetKeyChainValue("Registration ClientSecret");
                var rmAppGatewayHttpHelperModel = BaseHelper.CreateHttpHelperModel(_context, trackingClientId, registrationClientSecret);
                var response = await new AzureRegisterDeviceService(HttpClientHelper.Instance, rmAppGatewayHttpHelperModel)
                    .RegisterAsync(installationId, rmAppGatewayHttpHelperModel.Guid, pushChannel,
                        AzureDevicePlatformType.Android, azureRegisterDeviceHttpMethod);

                // A null response leaves the stored token unchanged, so the next check still sees
                // differing tokens and registers again.
                if (response != null)
                {
                    if (response.IsSuccess)
                    {
                        // Only success persists the channel; afterwards stored and new tokens
                        // match and DoesAppNeedToRefreshToken stops re-registering.
                        var sharedPref = PreferenceManager.GetDefaultSharedPreferences(_context)?.Edit();
                        sharedPref?.PutString(StoredFirebaseMessagingToken, pushChannel)?.Apply();
                        NetworkCallLockManager.SetDeviceRegistrationIsNotInProgress();
                    }

                    // Runs for success and failure alike, reporting the Azure call's status code,
                    // response content, HTTP method and the app version to the gateway
                    // registration service.
                    var rmAppGatewayHttpHelperModel2 = BaseHelper.CreateHttpHelperModel(
                        null);

                    await new RmAppGatewayRegisterDeviceService(HttpClientHelper.Instance, rmAppGatewayHttpHelperModel2)
                        .RegisterAsync(rmAppGatewayHttpHelperModel2.Guid, pushChannel,
                            (int)AzureDevicePlatformType.Android,
                            installationId, azureRegisterDeviceHttpMethod,
                            Microsoft.Maui.ApplicationModel.AppInfo.VersionString,
                            response.HttpStatusCodeInt, response.ResponseContent);
                }
            }
            catch (Exception exception)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), exception, nameof(AzureDeviceRegistration));
                NetworkCallLockManager.SetDeviceRegistrationIsNotInProgress();
            }
        }

        async Task AzureSubscriptionEmail()
        {
            try
            {
                // Failures here are only logged; unlike the registration path, the
                // device-registration flag is not touched.
                if (LoginTokenHelper.IsAnonymousUser)
                {
                    return;
                }
                var keyChainHelper = new KeyChainHelper();
                var (trackingClientId, _) = keyChainHelper.GetKeyChainValue("Tracking ClientId");
                var httpHelperModel = BaseHelper.CreateHttpHelperModel(_context, trackingClientId);
                await new AzureSubscriptionEmailService(HttpClientHelper.Instance, httpHelperModel).SubscribeAsync();
            }
            catch (Exception exception)
            {
                MsAppCentreAnalyticsHelper.TrackException(GetType(), exception, nameof(AzureSubscriptionEmail));
            }
        }
    }
}
