using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.ViewModels;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// The second step of creating an account: the user's first and last name.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationNameActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_name);

            new CustomToolbar(this, StringResource.create_an_account);

            var viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationNameViewModel))) as RegistrationNameViewModel;

            var firstName = FindViewById<EditTextPrimary>(Resource.Id.et_first_name);
            firstName.Hint = StringResource.first_name;
            // Both fields are filled from the view model, so earlier input shows again on return.
            firstName.Text = viewModel.FirstName;
            var lastName = FindViewById<EditTextPrimary>(Resource.Id.et_last_name);
            lastName.Hint = StringResource.last_name;
            lastName.Text = viewModel.LastName;

            var next = FindViewById<ButtonPrimary>(Resource.Id.btn_next);
            next.Text = StringResource.next;
            next.Click += (s, e) =>
            {
                // Whitespace-only input counts as missing. The first name is checked first, so
                // only one alert shows at a time.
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

                // Both fields passed the checks above, so Text is not null here. Only trimmed
                // values are stored.
                viewModel.SetFirstName(firstName.Text.Trim());
                viewModel.SetLastName(lastName.Text.Trim());
                // This activity is not finished, so Back from the phone step returns here with the
                // fields filled.
                TransitionHelper.StartActivity<RegistrationPhoneNumberActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
            };
        }
    }
}
