using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyLogin
{
    /// <summary>
    /// Asks for a new password to be sent to the e-mail address given (extra "email" fills it in);
    /// once the request is taken the user is told to look for the e-mail and goes back to log in.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ResetPasswordActivity : BaseActivity, INetworkAndHttpClient<ResetPasswordModel>
    {
        private EditTextPrimary email;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ResetPassword;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_reset_password);

            new CustomToolbar(this, StringResource.reset_password);

            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.please_enter_your_email_address_below_;
            email = FindViewById<EditTextPrimary>(Resource.Id.et_email);
            email.Hint = StringResource.email_address;
            email.Text = Intent.GetStringExtra("email");

            var next = FindViewById<ButtonPrimary>(Resource.Id.btn_continue);
            next.Text = StringResource.continue_;
            // The continue event is tracked on every tap, before the address is checked, so it
            // counts invalid tries too.
            next.Click += (s, e) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.ResetPassword.ContinueEvent);
                // Surrounding spaces are trimmed before the check and the request. The value is
                // null when the field has no text.
                var value = email.Text?.Trim();
                if (!Utilities.IsValidEmail(value))
                {
                    // An invalid address is reported through the same failure path as the network,
                    // and no request is sent.
                    FailedNetwork(TorvarelViewType.ResetPassword.ErrorInvalidEmail);
                    return;
                }

                // The keyboard is closed before the request starts.
                KeyboardHelper.DismissKeyboard(this);
                new HttpClientRequestResetPassword(this, BaseHelper.CreateHttpHelperModel()).StartRequestResetPassword(value);
            };
        }

        public void Success(ResetPasswordModel model)
        {
            // The request can report back off the UI thread, and the dialog has to be shown on it.
            RunOnUiThread(() =>
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.ResetPassword_Confirmation);
                // The dialog shows the address from the response, not the typed text. OK finishes
                // this screen.
                TooltipDialog.ShowOkDialog(this, StringResource.weve_sent_you_an_email, model.EmailAddress, Finish);
            });
        }
    }
}
