using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;
using static SelveTor.Droid.Activities.BiometricsActivity;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// The last step of creating an account: the password, with its rules ticked off as it is
    /// typed. A password that meets them all completes the registration and logs the new user in,
    /// who goes on as after a log in.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationPasswordActivity : BaseActivity, IObserver
    {
        private RegistrationPasswordValidationViewModel viewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_password);

            new CustomToolbar(this, StringResource.create_a_password, noBack: true);

            viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationPasswordValidationViewModel))) as RegistrationPasswordValidationViewModel;
            viewModel.IsRegistrationInProcess();
            viewModel.GetApiResponse().Observe(this, this);

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fl_password_validation, new PasswordValidationFragment<RegistrationPasswordValidationViewModel>())
                .Commit();

            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.create_a_password;
            var password = FindViewById<EditTextPrimary>(Resource.Id.et_password);
            password.Hint = StringResource.password;
            password.TextChanged += (s, e) => viewModel.Content.ValidatePassword(password.Text);

            var createAccount = FindViewById<ButtonPrimary>(Resource.Id.btn_create_account);
            createAccount.Text = StringResource.continue_;
            createAccount.Click += async (s, e) =>
            {
                if (!viewModel.Content.ValidatePassword(password.Text))
                {
                    InvalidDataAlert(null, password, StringResource.make_sure_your_password_contains_all_);
                    return;
                }

                KeyboardHelper.DismissKeyboard(this);
                viewModel.SetPassword(password.Text);
                ShowLoadingDialog();
                await viewModel.CompleteRegistrationAsync();
            };
        }

        /// <summary>
        /// The answer of completing the registration and logging in: the user goes on as after a
        /// log in, or is shown the view model's error with its retry.
        /// </summary>
        public void OnChanged(Java.Lang.Object value)
        {
            HideLoadingDialog();

            if (value is not ApiResponseLiveData response)
            {
                return;
            }

            if (response.IsSuccess)
            {
                BiometricsHelper.AskToUseBiometrics(this, BiometricsType.LoginTicked);
                Finish();
                return;
            }

            var dialog = new TooltipDialog(this, viewModel.ErrorTitle, viewModel.ErrorMessage, null, null, canClose: viewModel.ErrorCanClose, useClickableUrl: false);
            dialog.AddPositiveButton(this, viewModel.ErrorActionName, async () =>
            {
                // Only a failed log in has a retry; a failed completion is tried again with the
                // button.
                var retry = viewModel.ErrorActionAsync();
                if (retry != null)
                {
                    ShowLoadingDialog();
                    await retry;
                }
            });
            dialog.Show();
        }
    }
}
