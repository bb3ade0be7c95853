/*
 * Shows a full-screen white dialog that offers push notifications before the user moves on to the
 * home screen. Creating it marks the first-time notification screen as shown; the view is then
 * inflated, styled and given two button handlers. The get-notified button asks for the
 * notification permission on first app install, and later opens the app's system notification
 * settings. The maybe-later button pushes a stored reminder a month ahead when it has passed, then
 * starts the home activity.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Activities;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Registration.Views
{
    public class PushNotificationDialog : DialogFragment
    {
        /// <summary>
        /// Request code passed with the permission request, so the activity's permission-result
        /// callback can tell this request apart.
        /// </summary>
        int RequestPushNotificationPermission = 400;

        public override void OnStart()
        {
            base.OnStart();

            // Dialog can be null when the fragment is not shown as a dialog; the window is then
            // left as it is.
            if (Dialog is not null)
            {
                Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.White));
            }
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Recorded on creation, so the flag is cleared even if the user leaves without
            // pressing either button.
            PreferencesHelper.SetIsFirstTimePushNotificationsScreenShown(false);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.push_notification_dialog, container, false);
            Context context = view.Context;

            var title = view.FindViewById<TextviewPrimary>(Resource.Id.title);
            FontHelper.SetStyle(context, title, StringResource.get_instant_delivery_notifications, FontSizeType.Large_28dp, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            var body = view.FindViewById<TextviewPrimary>(Resource.Id.bodyText);
            FontHelper.SetStyle(context, body, StringResource.stay_up_to_date_with_your_deliveries, FontSizeType.Smaller_16dp, FontFaceType.Medium, ColorHelper.BlackHex2A2A2D);

            var image = view.FindViewById<ImageView>(Resource.Id.imageView);
            image.SetImageResource(Resource.Drawable.notification_image);

            var getNotifiedButton = view.FindViewById<ButtonPrimary>(Resource.Id.buttonGetNotified);
            getNotifiedButton.Text = StringResource.get_notified;
            getNotifiedButton.Click += GetNotificationsClick;

            var maybeLaterButton = view.FindViewById<ButtonSecondary>(Resource.Id.buttonMaybeLater);
            maybeLaterButton.Text = StringResource.maybe_later;
            maybeLaterButton.Click += MaybeLaterClick;

            return view;
        }

        private void GetNotificationsClick(object sender, EventArgs e)
        {
            RequestPushNotificationsPermission();
        }

        private void MaybeLaterClick(object sender, EventArgs e)
        {
            var reminder = PreferencesHelper.GetDeviceNotificationsReminder();
            // Expects the stored reminder to be a ticks count, as written below. A non-numeric
            // value makes long.Parse throw.
            var reminderDate = new DateTime(long.Parse(reminder));
            // The reminder moves only once it has passed. A reminder still in the future is kept,
            // and the user is navigated on either way.
            if (DateTime.Compare(DateTime.Now, reminderDate) > 0)
            {
                var nextReminder = DateTime.Now;
                // AddMonths clamps to the last day of a shorter month rather than spilling into
                // the next one.
                nextReminder = nextReminder.AddMonths(1);
                PreferencesHelper.SetDeviceNotificationsReminder(nextReminder.Ticks.ToString());
            }
            NavigateForward();
        }

        private void NavigateForward()
        {
            var intent = new Intent(Activity, typeof(HomeMainMenuActivity));
            // Extra tells the home activity that the user came through login or registration.
            intent.PutExtra("UserEnteredLoginDetailsOrRegistered", true);
            TransitionHelper.StartActivity(Activity, intent, FooterViewType.Login, TransitionAnimationType.None);
        }

        private void RequestPushNotificationsPermission()
        {
            // The permission prompt is used only on first install. After that, the user is sent to
            // the app's notification settings page instead of being asked again.
            if (PreferencesHelper.GetIsFirstAppInstall())
            {
                ActivityCompat.RequestPermissions(Activity, new string[] { Manifest.Permission.PostNotifications }, RequestPushNotificationPermission);
                // Cleared straight after requesting, whatever the user answers. This button does
                // not navigate onward after the request.
                PreferencesHelper.SetIsFirstAppInstall(false);
            }
            else
            {
                // Opens the system notification settings for this app's package.
                var intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionAppNotificationSettings);
                intent.PutExtra(Android.Provider.Settings.ExtraAppPackage, Application.Context.PackageName);
                StartActivity(intent);
            }
        }
    }
}
