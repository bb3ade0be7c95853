/*
 * Android application entry point. At creation it builds the dependency container, clears stored
 * keychain tokens on first install or on an update to Piyp, hooks the foreground event and starts
 * a monitoring SDK with the protected base URL. Each time the app comes to the foreground it
 * refreshes the gateway and hosted configs when their services allow, removes expired registration
 * data and subscribes to notifications. The gateway config is handed out to the managers for green
 * credentials, general settings, PennyBlack, the survey, app updates and adverts. The hosted
 * config goes to its manager and the promotions.
 */
using Android.OS;
using Android.Runtime;
using Library.SelveTor.Shared.SqlLite;
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Database.Sqlite;
using Autofac;
using SelveTor.Droid.Base;
using SelveTor.Droid.Interface;
using SelveTor.Droid.Notification;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Encryption;
using Microsoft.Maui.ApplicationModel;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Shared.GreenCredentials;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.RmAppGateway;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.JourneyPennyBlack;
using Library.SelveTor.Shared.AppUpdate;
using Library.SelveTor.Shared.Adverts;
using Library.SelveTor.Shared.Promotions;
using SelveTor.Droid.AppUpdates;

namespace SelveTor.Droid
{
    [Application]
    public class App : Application
    {
        public static IContainer Container { get; set; }
        /// <summary>
        /// Set by activities through SetCurrentActivity; GetAppConfigSettings needs it non-null to
        /// start the update check.
        /// </summary>
        Activity currentActivity;
        public bool IsAnonomus { get; private set; }

        public App(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {}

        public override void OnCreate()
        {
            // The container is built and the keychain handled before the base call and before the
            // foreground handler is attached.
            Initialize();
            base.OnCreate();
            LifeCycleObserver.Instance.OnAppEntersForeground += Observer_OnAppEntersForeground;
            Lorvetec.CYFMonitor.InitializeSDK(this, BaseUrl.GetProtectedSelveTorUrl());
            Lorvetec.CYFMonitor.SetLogLevel(4);
        }

        private async void Observer_OnAppEntersForeground(object sender, EventArgs e)
        {
            if (RmAppGatewayAppConfigService.CanRefreshConfigSettings())
            {
                // Neither config refresh is awaited, so the clean-up and notification subscription
                // below run without waiting for them.
                GetAppConfigSettings();
            }

            if (RmHostedAppConfigService.CanRefreshConfigSettings())
            {
                GetRmHostedAppConfigSettings();
            }

            SqlRegistration sqlRegistration = new SqlRegistration();
            // Runs on each foreground, not only when a config refreshes.
            sqlRegistration.RemoveExpiredData();

            await NotificationsManager.Instance.SubscribeNotificationsAsync();
        }
        
        public Activity GetCurrentActivity()
        {
            return this.currentActivity;
        }

        public void SetCurrentActivity(Activity currentActivity)
        {
            this.currentActivity = currentActivity;
        }

        private static void Initialize()
        {
            var builder = new ContainerBuilder();
            // The registration details and the sign-up model are registered, each as a single
            // shared instance.
            builder.RegisterType<RegistrationDetails>().As<IRegistrationDetails>().SingleInstance();
            builder.RegisterType<JourneySignUp.SignUpModel>().As<ISignUpModel>().SingleInstance();

            Container = builder.Build();
            RemoveKeychainValuesOnFirstInstall();
        }

        private static void RemoveKeychainValuesOnFirstInstall()
        {
            // A first install clears every token key and stops there, so the Piyp step never runs
            // on the same start.
            if (PreferencesHelper.GetOnboardingFirstInstall())
            {
                LoginTokenHelper.ClearAllTokenKeys(new KeyChainHelper());
                return;
            }

            // Updating to Piyp also clears tokens and resets the onboarding don't-show-again flag
            // and the accepted terms and privacy policy flags.
            if (OnboardingHelper.IsUpdatingToPiyp())
            {
                LoginTokenHelper.ClearAllTokenKeys(new KeyChainHelper());
                PreferencesHelper.ResetOnboardingDontShowAgain();
                PreferencesHelper.ResetAgreedTnC(Android.App.Application.Context);
                PreferencesHelper.ResetAgreedPrivacyPolicy(Android.App.Application.Context);
            }
        }

        public async Task GetAppConfigSettings()
        {
            var gatewayParser = new KeyChainHelper();
            var accessToken = gatewayParser.GetKeyChainValue("Gateway ClientId").Key;

            var appConfigService = new RmAppGatewayAppConfigService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(this, accessToken, null, false));
            var apiResponse = await appConfigService.GetConfigSettings((int)Library.SelveTor.Shared.Helper.Platform.Android, Build.VERSION.SdkInt.ToString(), AppInfo.Version.ToString());

            // Only a successful response with a body changes anything; a failed call leaves every
            // manager as it was.
            if (apiResponse != null && apiResponse.IsSuccess && apiResponse.ResponseBody != null)
            {
                GreenCredentialsManager.Instance.Init(apiResponse?.ResponseBody?.GreenCredentialsSettings);
                // Runs after the green credentials settings are set, through
                // ImpersonateBrowserInstance.
                await GreenCredentialsHelper.UpdateJsonFileAsync(HttpClientHelper.ImpersonateBrowserInstance);
                // Set before adverts are cached; its ShowDeliveryPreferencesMenuOption decides
                // whether export adverts are shown.
                RmAppGatewayGeneralSettingsManager.Instance.Init(apiResponse?.ResponseBody?.RmAppGatewayGeneralSettings, true);
                PennyBlackManager.Instance.Init(apiResponse?.ResponseBody?.PennyBlackSettings, true);
                Survey.SurveyManager.Instance.Init(apiResponse.ResponseBody.EnableAbandonSurvey);

                // The update warnings are paced from the first settings that come, which the
                // store's update check then weighs; the adverts are cached for the home.
                var activity = GetCurrentActivity();
                // CurrentView is set by the first Init, so while it stays set, later config
                // refreshes skip the update check.
                if (apiResponse.ResponseBody.AppUpdates != null && AppUpdateManager.Instance.CurrentView == null && activity != null)
                {
                    AppUpdateManager.Instance.Init(activity, apiResponse.ResponseBody.AppUpdates);
                    AppUpdateManager.Instance.StartUpdateCheck(activity);
                }
                if (apiResponse.ResponseBody.AppAdverts != null)
                {
                    await AdvertCardManager.Instance.InitAsync(apiResponse.ResponseBody.AppAdverts);
                }
            }
        }

        public async Task GetRmHostedAppConfigSettings()
        {
            var rmHostedAppConfigService = new RmHostedAppConfigService(HttpClientHelper.ImpersonateBrowserInstance, BaseHelper.CreateHttpHelperModel(this, null, null, false));
            var apiResponse = await rmHostedAppConfigService.GetConfigSettings();

            if (apiResponse != null && apiResponse.IsSuccess && apiResponse.ResponseBody != null)
            {
                RmHostedAppConfigManager.Instance.Init(apiResponse?.ResponseBody);
                // The promotions come with the hosted config, their banner images through the same client.
                await PromotionCardManager.Instance.Init(apiResponse.ResponseBody.AppPromotions, HttpClientHelper.ImpersonateBrowserInstance);
            }
        }
    }
}
