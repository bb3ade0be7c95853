using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyLogin
{
    /// <summary>
    /// Thanks the user for signing up and goes on to log in with the e-mail address just
    /// registered (extra "email").
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RegisterConfirmationActivity : BaseActivity
    {
        /// <summary>
        /// The screen has no back button, so the log in button is the only way on.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_register_confirmation);

            new CustomToolbar(this, StringResource.thanks_for_registering, noBack: true);

            FindViewById<TextviewPrimary>(Resource.Id.tv_message).Text = StringResource.thanks_for_registering_with_selvetor_;

            var logIn = FindViewById<ButtonPrimary>(Resource.Id.btn_log_in);
            logIn.Text = StringResource.log_in;
            logIn.Click += (s, e) =>
            {
                var intent = new Intent(this, typeof(LoginActivity));
                // The address comes from this screen's own intent and is passed on as it came, so
                // log in starts with it filled in.
                intent.PutExtra("email", Intent.GetStringExtra("email"));
                TransitionHelper.StartActivity(this, intent, animType: TransitionAnimationType.SlideLeftRight);
                // Finishing here keeps Back on the log in screen from returning to the thanks.
                Finish();
            };
        }
    }
}
