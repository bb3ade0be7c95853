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
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Notification;
using static SelveTor.Droid.Activities.BiometricsActivity;

namespace SelveTor.Droid.JourneyLogin
{
    /// <summary>
    /// Logs in with e-mail and password. A successful log in keeps the tokens, subscribes the
    /// device to the user's notifications and goes home, offering biometric log in first.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LoginActivity : BaseActivity
    {
        private EditTextPrimary email;
        private EditTextPrimary password;

        private readonly LoginService loginService = new LoginService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Login;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_login);

            new CustomToolbar(this, StringResource.log_in);

            email = FindViewById<EditTextPrimary>(Resource.Id.et_email);
            email.Hint = StringResource.email_address;
            email.Text = Intent.GetStringExtra("email");
            password = FindViewById<EditTextPrimary>(Resource.Id.et_password);
            password.Hint = StringResource.password;

            var logIn = FindViewById<ButtonPrimary>(Resource.Id.btn_log_in);
            logIn.Text = StringResource.log_in;
            logIn.Click += async (s, e) => await LogInAsync();

            var forgotPassword = FindViewById<TextviewPrimary>(Resource.Id.tv_forgot_password);
            forgotPassword.Text = StringResource.ive_forgotten_my_password;
            forgotPassword.Click += (s, e) => LinkHelper.OpenUrl(this, UrlStringResource.forgot_password);

            var register = FindViewById<TextviewPrimary>(Resource.Id.tv_register);
            register.Text = StringResource.dont_have_an_account_you_can_create_one_below;
            register.Click += (s, e) => new RegisterTnCService(this).CheckAgreedTnC();
        }

        private async Task LogInAsync()
        {
            var emailValue = email.Text?.Trim();
            var passwordValue = password.Text;

            if (string.IsNullOrWhiteSpace(emailValue) || string.IsNullOrEmpty(passwordValue))
            {
                TooltipDialog.Show(this, StringResource.oops, StringResource.error_please_enter_an_email_address_and_password_and_then_try_again);
                return;
            }

            KeyboardHelper.DismissKeyboard(this);
            ShowLoadingDialog();
            ApiResponse<LoginResultModel> response = await loginService.StartRequestAsync(new LoginBodyModel(emailValue, passwordValue, DeviceHelper.GetIdentifier()));
            HideLoadingDialog();

            if (!response.IsSuccess)
            {
                TooltipDialog.Show(this, StringResource.oops, string.IsNullOrWhiteSpace(response.ErrorMessage) ? StringResource.your_password_does_not_match_our_records : response.ErrorMessage);
                return;
            }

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
