using Android.Content;
using Android.Content.PM;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyAnonymous;
using SelveTor.Droid.Registration.Views;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The screen the app starts on. It keeps an incoming link for after the terms gate, shows the
    /// onboarding when due, asks for analytics consent when none is recorded and offers the three
    /// ways in: log in, register or go on as a guest, each behind the terms gate. A signed-in user
    /// goes straight to the home, once an expired access token is refreshed; a sign-in that can't
    /// be renewed is forgotten. It takes the web site's links to the app.
    /// </summary>
    // A collection's link (collection?id=...), which a signed-in user's tracking opens in the collections' web journey.
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        DataScheme = "https", DataHost = "www.postal-service.example", DataPathPrefix = "/collection")]
    [Activity(MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "https", DataHost = "www.postal-service.example",
        DataPathPrefixes = new[] { DeepLinkHelper.TrackYourItemPath, DeepLinkHelper.TrackingResultsPath, DeepLinkHelper.SignUpEmailConfirmationPath, DeepLinkHelper.DownloadAppPath, DeepLinkHelper.ChangeDeliveryOptionsPath }, AutoVerify = true)]
    public class LandingActivity : ConsentManagerActivity
    {
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Intent?.Data != null)
            {
                AppLinkManager.CreateUriReferenceData(Intent.Data);
            }

            if (!LoginTokenHelper.IsAnonymousUser)
            {
                if (await IsSignInValidAsync())
                {
                    TransitionHelper.StartActivity<HomeMainMenuActivity>(this, FooterViewType.Home);
                    Finish();
                    return;
                }

                LoginTokenHelper.ClearAllTokenKeys(new KeyChainHelper());
            }

            SetContentView(Resource.Layout.activity_landing);

            var logIn = FindViewById<ButtonPrimary>(Resource.Id.btn_log_in);
            logIn.Text = StringResource.log_in;
            logIn.Click += (s, e) => new LoginTnCService(this).CheckAgreedTnC();

            var register = FindViewById<ButtonSecondary>(Resource.Id.btn_register);
            register.Text = StringResource.register_now;
            register.Click += (s, e) => new RegisterTnCService(this).CheckAgreedTnC();

            FindViewById<ButtonNoBackground>(Resource.Id.btn_continue_as_guest).Click += (s, e) => new AnonTnCService(this).CheckAgreedTnC();

            if (TorvarelConsentHelper.ShouldShowDialog(Application))
            {
                ChangeConsentPrefences();
            }

            // The guest home shows the same carousel when ShouldGuestShow says so; both are asked
            // here (no short cut), so a first start shows it once.
            if (OnboardingHelper.ShouldShow(this) | OnboardingHelper.ShouldGuestShow(this))
            {
                TransitionHelper.StartActivity<GuestModalActivity>(this, FooterViewType.None, TransitionAnimationType.SlideUpDown);
            }

            // The activation e-mail's link goes on with the registration.
            if (AppLinkManager.ReferenceData is { ActivityType: ActivityType.SignUpEmailConfirmation } signUpConfirmation)
            {
                AppLinkManager.ClearData();
                var intent = new Intent(this, typeof(RegistrationEmailConfirmationActivity));
                intent.PutExtra(RegistrationEmailConfirmationActivity.KeyToken, signUpConfirmation.TrackingId);
                TransitionHelper.StartActivity(this, intent);
            }
        }

        /// <summary>
        /// The stored sign-in holds while its access token is fresh, or while its refresh token
        /// gives a new one.
        /// </summary>
        private async Task<bool> IsSignInValidAsync()
        {
            var helperModel = BaseHelper.CreateHttpHelperModel(this);
            if (TokenHelper.IsAccessTokenValid(helperModel.AccessToken, helperModel.AccessTokenDateTime, helperModel.AccessTokenExpiresIn))
            {
                return true;
            }

            if (!TokenHelper.IsRefreshTokenValid(helperModel.RefreshToken, helperModel.LoginDateTime) || !await RefreshTokenLockManager.CanGetLock(this, helperModel))
            {
                return false;
            }

            helperModel.DeviceId = DeviceHelper.GetIdentifier();
            var response = await new RefreshAccessTokenService(HttpClientHelper.Instance, helperModel, this).RefreshAccessToken();
            return response.IsSuccess;
        }
    }
}
