using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Enums;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// Asks how the user may be contacted about offers, then creates the account; its activation
    /// link is then sent by e-mail, and the confirmation screen waits for it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationPreferencesActivity : BaseActivity, IObserver
    {
        private RegistrationPreferencesViewModel viewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_preferences);

            new CustomToolbar(this, StringResource.create_an_account);

            viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationPreferencesViewModel))) as RegistrationPreferencesViewModel;
            viewModel.SetUserDetails();
            viewModel.GetApiResponse().Observe(this, this);

            SetUpPreference(Resource.Id.cb_post, StringResource.post, viewModel.IsPostSelected, viewModel.PostPrefChanged);
            SetUpPreference(Resource.Id.cb_phone, StringResource.telephone, viewModel.IsPhoneSelected, viewModel.PhonePrefChanged);
            SetUpPreference(Resource.Id.cb_email, StringResource.email, viewModel.IsEmailSelected, viewModel.EmailPrefChanged);
            SetUpPreference(Resource.Id.cb_text, StringResource.sms, viewModel.IsTextSelected, viewModel.TextPrefChanged);

            var createAccount = FindViewById<ButtonPrimary>(Resource.Id.btn_create_account);
            createAccount.Text = StringResource.create_an_account;
            createAccount.Click += async (s, e) =>
            {
                ShowLoadingDialog();
                await viewModel.RegisterNewUserAsync();
            };
        }

        private void SetUpPreference(int id, string text, bool isSelected, Action<bool> changed)
        {
            var checkbox = FindViewById<CheckboxPrimary>(id);
            checkbox.Text = text;
            checkbox.Checked = isSelected;
            checkbox.CheckedChange += (s, e) => changed(e.IsChecked);
        }

        /// <summary>
        /// The answer of creating the account: on success the user is told to look for the
        /// activation e-mail; on failure the view model's error is shown with its retry.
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
                // The registration goes on from the e-mail's link; until then the app waits on the
                // confirmation screen, and Back leaves it.
                TransitionHelper.StartActivityNewTask<RegistrationEmailConfirmationActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
                return;
            }

            var dialog = new TooltipDialog(this, viewModel.ErrorTitle, viewModel.ErrorMessage, null, null, canClose: viewModel.ErrorCanClose, useClickableUrl: false);
            dialog.AddPositiveButton(this, viewModel.ErrorActionName, async () =>
            {
                ShowLoadingDialog();
                await viewModel.ErrorActionAsync();
            });
            dialog.Show();
        }
    }
}
