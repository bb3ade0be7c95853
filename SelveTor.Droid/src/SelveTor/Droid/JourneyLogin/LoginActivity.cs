using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.Login;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Notification;
using static SelveTor.Droid.Activities.BiometricsActivity;

namespace SelveTor.Droid.JourneyLogin
{
    /// <summary>
    /// Logs in with e-mail and password, or with the details kept for biometric log in once the
    /// user's fingerprint is recognised. A successful log in keeps the tokens, subscribes the
    /// device to the user's notifications and goes home, offering biometric log in first. Failed
    /// attempts are counted per e-mail address, and five lock the address for a while.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LoginActivity : BaseActivity
    {
        private EditTextPrimary email;
        private EditTextPrimary password;

        /// <summary>
        /// One service serves every attempt made while the activity is open.
        /// </summary>
        private readonly LoginService loginService = new LoginService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Login;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_login);

            new CustomToolbar(this, StringResource.log_in);

            email = FindViewById<EditTextPrimary>(Resource.Id.et_email);
            email.Hint = StringResource.email_address;
            // Pre-filled when the opening intent carries an "email" extra.
            email.Text = Intent.GetStringExtra("email");
            password = FindViewById<EditTextPrimary>(Resource.Id.et_password);
            password.Hint = StringResource.password;

            var logIn = FindViewById<ButtonPrimary>(Resource.Id.btn_log_in);
            logIn.Text = StringResource.log_in;
            // The handler is async void; the awaited log in finishes after the click event
            // returns.
            logIn.Click += async (s, e) => await LogInAsync();

            var forgotPassword = FindViewById<TextviewPrimary>(Resource.Id.tv_forgot_password);
            forgotPassword.Text = StringResource.ive_forgotten_my_password;
            forgotPassword.Click += (s, e) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.Login.ForgotMyPasswordEvent);
                var intent = new Android.Content.Intent(this, typeof(ResetPasswordActivity));
                // The reset screen gets the address trimmed, the same way it is checked here.
                intent.PutExtra("email", email.Text?.Trim());
                TransitionHelper.StartActivity(this, intent, animType: SelveTor.Droid.Enums.TransitionAnimationType.SlideLeftRight);
            };

            var register = FindViewById<TextviewPrimary>(Resource.Id.tv_register);
            register.Text = StringResource.dont_have_an_account_you_can_create_one_below;
            register.Click += (s, e) => new RegisterTnCService(this).CheckAgreedTnC();

            // Biometric log in, once turned on, is offered as the screen opens; the prompt's
            // negative button leaves the user to type the password.
            if (BiometricsHelper.IsEnableLoginWithBiometrics(this) && BiometricsHelper.HasLoginDetails(this))
            {
                // A failed fingerprint does nothing, leaving the form for a typed log in.
                var biometricService = new BiometricService(this)
                {
                    AuthSuceededAction = async () => await LogInAsync(BiometricsHelper.GetEmail(this), BiometricsHelper.GetPassword(this)),
                    AuthFailedAction = () => { }
                };
                biometricService.Authenticate();
            }
        }

        /// <summary>
        /// Only the typed path checks for empty fields; the biometric path goes straight to the
        /// overload below.
        /// </summary>
        private Task LogInAsync()
        {
            // The e-mail address is trimmed but the password is not, so spaces in a password stay
            // part of it.
            var emailValue = email.Text?.Trim();
            var passwordValue = password.Text;

            // A whitespace-only address is refused, but a password is refused only when it is
            // empty.
            if (string.IsNullOrWhiteSpace(emailValue) || string.IsNullOrEmpty(passwordValue))
            {
                TooltipDialog.Show(this, StringResource.oops, TorvarelLoginError.Client.RequiredEmailAndPassword.Message);
                return Task.CompletedTask;
            }

            return LogInAsync(emailValue, passwordValue);
        }

        private async Task LogInAsync(string emailValue, string passwordValue)
        {
            // The lock is checked before any request on both paths, so a locked address never
            // reaches the service.
            var loginAttempts = new SqlLoginAttempt();
            if (loginAttempts.IsAccountLocked(emailValue))
            {
                TooltipDialog.Show(this, StringResource.oops, TorvarelLoginError.Client.AccountLocked.Message);
                return;
            }

            KeyboardHelper.DismissKeyboard(this);
            ShowLoadingDialog();
            ApiResponse<LoginResultModel> response;
            // Only UnauthorisedException is caught, and only it counts as a failed attempt.
            try
            {
                response = await loginService.StartRequestAsync(new LoginBodyModel(emailValue, passwordValue, DeviceHelper.GetIdentifier()));
            }
            catch (UnauthorisedException)
            {
                // The service refuses the e-mail address and password; the attempt counts.
                HideLoadingDialog();
                loginAttempts.SetFailedAttempt(emailValue);
                // Checked again after recording the attempt, so the attempt that reaches the limit
                // shows the locked message instead of the attempts left.
                var error = loginAttempts.IsAccountLocked(emailValue)
                    ? TorvarelLoginError.Client.AccountLocked
                    : TorvarelLoginError.Client.LoginUnauthorisedWithAttempts(loginAttempts.GetRemainingAttemptsText(emailValue));
                TorvarelHelper.TrackError(Application, error);
                TooltipDialog.Show(this, StringResource.oops, error.Message);
                return;
            }
            HideLoadingDialog();

            // A response that is not a success shows its error but is not counted against the
            // address.
            if (!response.IsSuccess)
            {
                TooltipDialog.Show(this, StringResource.oops, string.IsNullOrWhiteSpace(response.ErrorMessage) ? StringResource.your_password_does_not_match_our_records : response.ErrorMessage);
                return;
            }

            // A successful log in clears the failed attempts counted for this address.
            loginAttempts.SuccessLoginDeleteModel(emailValue);

            // Kept for biometric log in next time.
            new KeyChainHelper().AddKeyChainValue("EmailBiometricsAuth", emailValue);
            new KeyChainHelper().AddKeyChainValue("PasswordAuth", passwordValue);
            LoginTokenHelper.SaveDetailsOnLogin(new KeyChainHelper(), response.ResponseBody, emailValue);

            await NotificationsManager.Instance.SubscribeNotificationsAsync();

            BiometricsHelper.AskToUseBiometrics(this, BiometricsType.LoginTicked);
            Finish();
        }
    }
}
