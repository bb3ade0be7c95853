using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils.Dates;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Registration.ViewModels;

namespace SelveTor.Droid.Registration.Views
{
    /// <summary>
    /// Greets the new user by first name once the e-mail address is confirmed, then goes on to
    /// choose the password.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegistrationGreetingActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_registration_greeting);

            new CustomToolbar(this, StringResource.create_an_account, noBack: true);

            // ViewModelProvider gives this activity the same view model instance again when it is
            // recreated, so the greeting name is not lost.
            var viewModel = new ViewModelProvider(this).Get(Java.Lang.Class.FromType(typeof(RegistrationGreetingViewModel))) as RegistrationGreetingViewModel;

            // With no name, only the greeting is shown, with no trailing ", ". A greeting G and a
            // name N give "G, N".
            FindViewById<TextviewPrimary>(Resource.Id.tv_title).Text = string.IsNullOrWhiteSpace(viewModel.GreetingName)
                ? GreetingHelper.GetGreeting()
                : GreetingHelper.GetGreeting() + ", " + viewModel.GreetingName;
            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.thanks_for_registering_with_selvetor_;

            var next = FindViewById<ButtonPrimary>(Resource.Id.btn_continue);
            next.Text = StringResource.create_a_password;
            next.Click += (s, e) =>
            {
                TransitionHelper.StartActivity<RegistrationPasswordActivity>(this, FooterViewType.None, TransitionAnimationType.SlideLeftRight);
                // Finished after starting the password step, so Back from there does not return to
                // this greeting.
                Finish();
            };
        }
    }
}
