using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Autofac;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// The first step of creating an account: the e-mail address the account will use.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationEmailAddressActivity : BaseActivity
    {
        /// <summary>
        /// Kept in a field, not a local, though only OnCreate and the click handler below read it.
        /// </summary>
        private EditTextPrimary email;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_email_address);

            new CustomToolbar(this, StringResource.create_an_account);

            var registrationDetails = App.Container.Resolve<IRegistrationDetails>();

            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = StringResource.what_is_your_email_address;
            email = FindViewById<EditTextPrimary>(Resource.Id.et_email);
            email.Hint = StringResource.email_address;
            // Filled from the shared registration details, so the address entered earlier shows
            // again when the user comes back to this screen.
            email.Text = registrationDetails.NewUser.Email;

            var next = FindViewById<ButtonPrimary>(Resource.Id.btn_next);
            next.Text = StringResource.next;
            next.Click += (s, e) =>
            {
                // Text may be null, giving a null value. Trimming means spaces around an address
                // neither fail the check nor get stored.
                var value = email.Text?.Trim();
                if (!Utilities.IsValidEmail(value))
                {
                    TooltipDialog.Show(this, StringResource.oops, StringResource.please_enter_a_valid_email_address);
                    return;
                }

                // Written only after the check passes, so NewUser.Email never takes an address
                // rejected here.
                registrationDetails.NewUser.Email = value;
                TransitionHelper.StartActivity<RegistrationNameActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
            };
        }
    }
}
