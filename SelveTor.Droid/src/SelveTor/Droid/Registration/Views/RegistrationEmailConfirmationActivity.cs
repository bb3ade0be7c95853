using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.ViewModels;
using SelveTor.Droid.Registration.ViewModels.LiveDataModels;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// The e-mail address's confirmation. Without a token it tells the user that the activation
    /// e-mail is on its way; opened from the e-mail's link (extra KeyToken, the link's token) on
    /// the phone the registration was made on, it verifies the address and goes on to the
    /// greeting. A link that can't be verified ends the registration.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationEmailConfirmationActivity : BaseActivity, IObserver
    {
        /// <summary>
        /// The intent extra holding the token of the e-mail's link, as the link carries it.
        /// </summary>
        public const string KeyToken = "token";

        private RegistrationEmailConfirmationViewModel viewModel;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_email_confirmation);

            new CustomToolbar(this, StringResource.confirm_your_email, noBack: true);

            viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationEmailConfirmationViewModel))) as RegistrationEmailConfirmationViewModel;
            viewModel.GetApiResponse().Observe(this, this);
            viewModel.NavigationEventChanged().Observe(this, this);

            var database = new SqlRegistration();
            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.weve_sent_you_an_email;
            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.a_confirmation_was_sent_to + " " + database.GetEmail();

            var token = Intent.GetStringExtra(KeyToken);
            if (token == null)
            {
                return;
            }

            if (!database.IsRegistartionInProcess() || !viewModel.IsSameDevice())
            {
                ShowError();
                return;
            }

            ShowLoadingDialog();
            await viewModel.VerifyEmailAsync(System.Uri.UnescapeDataString(token));
        }

        public void OnChanged(Java.Lang.Object value)
        {
            switch (value)
            {
                case ApiResponseLiveData response:
                    HideLoadingDialog();
                    if (response.IsSuccess)
                    {
                        TransitionHelper.StartActivity<RegistrationGreetingActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
                        Finish();
                    }
                    else
                    {
                        ShowError();
                    }
                    break;
                case NavigationEventLiveData navigation when navigation.NavigationEvent == NavigationEvent.Back:
                    Finish();
                    break;
            }
        }

        private void ShowError()
        {
            var dialog = new TooltipDialog(this, viewModel.ErrorTitle, viewModel.ErrorMessage, null, null, canClose: viewModel.ErrorCanClose, useClickableUrl: false);
            dialog.AddPositiveButton(this, viewModel.ErrorActionName, async () => await viewModel.ErrorActionAsync());
            dialog.Show();
        }
    }
}
