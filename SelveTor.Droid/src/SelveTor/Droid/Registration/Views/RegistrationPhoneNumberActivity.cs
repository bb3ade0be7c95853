using System.Text.RegularExpressions;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.MyAccount;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.ViewModels;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// The third step of creating an account: a mobile number, which may be left empty.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationPhoneNumberActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_phone_number);

            new CustomToolbar(this, StringResource.create_an_account);

            var viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationPhoneNumberViewModel))) as RegistrationPhoneNumberViewModel;

            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.mobile_number;
            var phoneNumber = FindViewById<EditTextPrimary>(Resource.Id.et_phone_number);
            phoneNumber.Hint = StringResource.phone_number;
            phoneNumber.Text = viewModel.PhoneNumber;

            var next = FindViewById<ButtonPrimary>(Resource.Id.btn_next);
            next.Text = StringResource.next;
            next.Click += (s, e) =>
            {
                // A null Text gives a null value, which counts as empty below.
                var value = phoneNumber.Text?.Trim();
                // The number may be left out. Only a non-empty, trimmed value has to match the
                // pattern.
                if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, PersonalDetailsHelper.PhoneNumberPattern))
                {
                    InvalidDataAlert(null, phoneNumber, StringResource.error_please_enter_a_valid_mobile_number);
                    return;
                }

                // An empty entry is stored as null, never as "", so "no number" has one form.
                viewModel.SetPhoneNumber(string.IsNullOrEmpty(value) ? null : value);
                TransitionHelper.StartActivity<RegistrationAddressActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
            };
        }
    }
}
