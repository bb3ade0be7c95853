using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Biometric;
using AndroidX.Fragment.App;
using Java.Lang;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Offers to log in with biometrics from now on, after logging in (extra KeyBiometricsType
    /// LoginTicked or LoginNotTicked, which go on to the home) or from the settings.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class BiometricsActivity : BaseActivity
    {
        /// <summary>
        /// The intent extra holding the BiometricsType name the screen was opened for.
        /// </summary>
        public const string KeyBiometricsType = "biometrics_type";

        private BiometricsType biometricsType;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_biometrics);

            System.Enum.TryParse(Intent.GetStringExtra(KeyBiometricsType), out biometricsType);

            new CustomToolbar(this, StringResource.biometrics_credentials, noBack: biometricsType != BiometricsType.Settings);

            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.log_in_into_;

            var biometricService = new BiometricService(this)
            {
                AuthSuceededAction = GoOn,
                AuthFailedAction = GoOn
            };

            var useBiometrics = FindViewById<ButtonPrimary>(Resource.Id.btn_use_biometrics);
            useBiometrics.Text = StringResource.set_biometrics;
            useBiometrics.Click += (s, e) => biometricService.Authenticate();

            var notNow = FindViewById<ButtonSecondary>(Resource.Id.btn_not_now);
            notNow.Text = StringResource.maybe_later;
            notNow.Click += (s, e) =>
            {
                BiometricsHelper.SetEnableLoginWithBiometrics(this, false);
                GoOn();
            };
        }

        /// <summary>
        /// Back to the settings that opened this screen, or on to the home after logging in.
        /// </summary>
        private void GoOn()
        {
            if (biometricsType != BiometricsType.Settings)
            {
                var intent = new Intent(this, typeof(HomeMainMenuActivity));
                intent.PutExtra("UserEnteredLoginDetailsOrRegistered", true);
                TransitionHelper.StartActivity(this, intent, FooterViewType.Home);
            }

            Finish();
        }

        /// <summary>
        /// Where the offer to use biometrics comes from.
        /// </summary>
        public enum BiometricsType
        {
            LoginNotTicked,
            LoginTicked,
            Settings
        }

        /// <summary>
        /// The authenticators asked for: any biometric, or else the device PIN, pattern or password.
        /// </summary>
        public enum BiometricsMode
        {
            AllBiometricsWithPinPassword = 0x00FF | 0x8000
        }

        /// <summary>
        /// Turns the prompt's callbacks into events: AuthFailed carries the error code.
        /// </summary>
        public class BiometricsAuthCallBack : BiometricPrompt.AuthenticationCallback
        {
            public event EventHandler AuthSucceeded;
            public event EventHandler<int> AuthFailed;

            public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
            {
                base.OnAuthenticationSucceeded(result);
                AuthSucceeded?.Invoke(this, System.EventArgs.Empty);
            }

            public override void OnAuthenticationError(int errorCode, ICharSequence errString)
            {
                base.OnAuthenticationError(errorCode, errString);
                AuthFailed?.Invoke(this, errorCode);
            }
        }

        /// <summary>
        /// Asks whether to log in with biometrics.
        /// </summary>
        public class BiometricsDialog : DialogFragment
        {
            public override Dialog OnCreateDialog(Bundle savedInstanceState)
            {
                return new AlertDialog.Builder(RequireContext())
                    .SetTitle(StringResource.biometrics_credentials)
                    .SetMessage(StringResource.log_in_into_)
                    .SetPositiveButton(StringResource.set_biometrics, (s, e) =>
                    {
                        var intent = new Intent(RequireContext(), typeof(BiometricsActivity));
                        intent.PutExtra(KeyBiometricsType, BiometricsType.Settings.ToString());
                        StartActivity(intent);
                    })
                    .SetNegativeButton(StringResource.maybe_later, (s, e) => { })
                    .Create();
            }
        }
    }
}
