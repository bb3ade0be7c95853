using System.Text.RegularExpressions;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.MyAccount;
using Library.SelveTor.Shared.Registration;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// Manages the account: its name, phone numbers and password, and closing it. Each change is
    /// sent to the account service, which answers with the details kept; closing the account logs
    /// the user out.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ManageAccountActivity : BaseActivity
    {
        /// <summary>
        /// The service is built with no token, URL or handler arguments and is shared by every
        /// request from this screen.
        /// </summary>
        private readonly MyAccountService myAccountService = new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));

        private TextviewPrimary email;
        private EditTextPrimary firstName, lastName, mobileNumber, homeNumber, currentPassword, newPassword, deletePassword;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ManageAccount;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_manage_account);

            new CustomToolbar(this, StringResource.account_manage_account);

            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.your_details;
            email = FindViewById<TextviewPrimary>(Resource.Id.tv_email);
            firstName = Field(Resource.Id.et_first_name, StringResource.first_name);
            lastName = Field(Resource.Id.et_last_name, StringResource.last_name);
            mobileNumber = Field(Resource.Id.et_mobile_number, StringResource.mobile_number);
            homeNumber = Field(Resource.Id.et_home_number, StringResource.home_phone_number);
            currentPassword = Field(Resource.Id.et_current_password, StringResource.password);
            newPassword = Field(Resource.Id.et_new_password, StringResource.create_a_password);
            deletePassword = Field(Resource.Id.et_delete_password, StringResource.password);

            Button(Resource.Id.btn_save_name, StringResource.confirm_change, UpdateNameAsync);
            Button(Resource.Id.btn_save_phone_numbers, StringResource.confirm_change, UpdatePhoneNumbersAsync);
            Button(Resource.Id.btn_change_password, StringResource.confirm_change, ChangePasswordAsync);
            FindViewById<ButtonSecondary>(Resource.Id.btn_delete_account).Text = StringResource.delete;
            FindViewById<ButtonSecondary>(Resource.Id.btn_delete_account).Click += (s, e) => ConfirmDeleteAccount();

            // The fields and buttons are wired before this await, so they work while the details
            // load. If the details can't be read, the fields stay as the layout left them.
            var details = await CallAsync(myAccountService.GetUserDetailsAsync());
            if (details != null)
            {
                ShowDetails(details);
            }
        }

        private EditTextPrimary Field(int id, string hint)
        {
            var field = FindViewById<EditTextPrimary>(id);
            field.Hint = hint;
            return field;
        }

        private void Button(int id, string text, Func<Task> action)
        {
            var button = FindViewById<ButtonPrimary>(id);
            button.Text = text;
            button.Click += async (s, e) => await action();
        }

        private void ShowDetails(UserDetailsResponseModel details)
        {
            email.Text = details.Email;
            firstName.Text = details.FirstName;
            lastName.Text = details.LastName;
            mobileNumber.Text = details.MobileNumber;
            homeNumber.Text = details.HomeNumber;
        }

        private async Task UpdateNameAsync()
        {
            // A name of only spaces is refused. The names sent are trimmed.
            if (string.IsNullOrWhiteSpace(firstName.Text))
            {
                InvalidDataAlert(null, firstName, StringResource.error_please_enter_your_first_name);
                return;
            }
            if (string.IsNullOrWhiteSpace(lastName.Text))
            {
                InvalidDataAlert(null, lastName, StringResource.error_please_enter_your_last_name);
                return;
            }

            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ManageAccount.PersonalDetailsEvent);
            // The service answers with the details it kept, so the fields show what was saved
            // rather than what was typed.
            var details = await CallAsync(myAccountService.UpdatePersonalDetailsAsync(new UpdateNameRequestModel { FirstName = firstName.Text.Trim(), LastName = lastName.Text.Trim() }));
            if (details != null)
            {
                ShowDetails(details);
            }
        }

        private async Task UpdatePhoneNumbersAsync()
        {
            foreach (var (field, message) in new[] { (mobileNumber, StringResource.error_please_enter_a_valid_mobile_number), (homeNumber, StringResource.error_please_enter_a_valid_home_phone_number) })
            {
                // A blank number passes, so a number can be cleared. A non-blank one must match
                // PersonalDetailsHelper.PhoneNumberPattern once trimmed. Mobile is checked first,
                // and only the first failing field is reported.
                if (!string.IsNullOrWhiteSpace(field.Text) && !Regex.IsMatch(field.Text.Trim(), PersonalDetailsHelper.PhoneNumberPattern))
                {
                    InvalidDataAlert(null, field, message);
                    return;
                }
            }

            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ManageAccount.ContactNumbersEvent);
            // The update's answer is used only as a success sign. The details shown come from a
            // second read, which && makes only after the update succeeds.
            if (await CallAsync(myAccountService.UpdatePhoneNumberAsync(new UpdatePhoneNumberRequestModel { MobileNumber = mobileNumber.Text?.Trim(), HomeNumber = homeNumber.Text?.Trim() })) != null
                && await CallAsync(myAccountService.GetUserDetailsAsync()) is { } details)
            {
                ShowDetails(details);
            }
        }

        private async Task ChangePasswordAsync()
        {
            var passwordHelper = new PasswordHelper();
            // The current password only has to be present, and a space counts. The new one must
            // meet every PasswordHelper rule. Neither is trimmed before it is sent.
            if (string.IsNullOrEmpty(currentPassword.Text))
            {
                InvalidDataAlert(null, currentPassword, StringResource.error_required_password);
                return;
            }
            if (!passwordHelper.HasMetAllRules(passwordHelper.ValidatePassword(newPassword.Text ?? string.Empty)))
            {
                InvalidDataAlert(null, newPassword, StringResource.make_sure_your_password_contains_all_);
                return;
            }

            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ManageAccount.PasswordEvent);
            if (await CallAsync(myAccountService.ChangePasswordAsync(new ChangePasswordRequestModel { CurrentPassword = currentPassword.Text, NewPassword = newPassword.Text })) != null)
            {
                // The password kept for biometric log in follows the change.
                BiometricsHelper.SaveLoginDetails(this, null, newPassword.Text);
                // The fields are cleared only after a successful change, so a failed one keeps
                // what was typed.
                currentPassword.Text = string.Empty;
                newPassword.Text = string.Empty;
                Toast.MakeText(this, StringResource.done, ToastLength.Short).Show();
            }
        }

        private void ConfirmDeleteAccount()
        {
            // The password is checked before the dialog opens. The event is tracked when the
            // dialog opens, not when the account is deleted.
            if (string.IsNullOrEmpty(deletePassword.Text))
            {
                InvalidDataAlert(null, deletePassword, StringResource.error_required_password);
                return;
            }

            TorvarelHelper.TrackEvent(Application, TorvarelViewType.ManageAccount.DeleteAccountEvent);
            var dialog = new TooltipDialog(this, StringResource.are_you_sure, null, null, null, canClose: true, useClickableUrl: false);
            dialog.AddPositiveButton(this, StringResource.delete, async () =>
            {
                // The password is read when Delete is tapped, so an edit made while the dialog is
                // open is what gets sent.
                if (await CallAsync(myAccountService.DeleteAccountAsync(new DeleteAccountRequestModel { Password = deletePassword.Text })) != null)
                {
                    LogUserOut();
                }
            });
            dialog.AddNegativeButton(this, StringResource.cancel, null);
            dialog.Show();
        }

        /// <summary>
        /// The request's answer, or null once the user is told why it failed; a sign-in that
        /// can't be renewed signs the user out.
        /// </summary>
        private async Task<T> CallAsync<T>(Task<ApiResponse<T>> request) where T : class
        {
            // The loading dialog is hidden in finally on every path. An exception other than
            // UnauthorisedException reaches the caller after that.
            ShowLoadingDialog();
            try
            {
                var response = await request;
                if (response.IsSuccess)
                {
                    return response.ResponseBody;
                }
                // A blank error message from the server is replaced by the generic one.
                TooltipDialog.Show(this, StringResource.oops, string.IsNullOrWhiteSpace(response.ErrorMessage) ? StringResource.something_went_wrong_please_ : response.ErrorMessage);
                return null;
            }
            catch (UnauthorisedException)
            {
                TokenExpired();
                return null;
            }
            finally
            {
                HideLoadingDialog();
            }
        }
    }
}
