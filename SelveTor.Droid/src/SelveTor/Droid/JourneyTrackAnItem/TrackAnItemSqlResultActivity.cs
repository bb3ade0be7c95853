using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// An item with no tracking yet. The number stays in the tracked list on this device; the
    /// screen says so, with the server's message when it gave one.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TrackAnItemSqlResultActivity : BaseActivity
    {
        /// <summary>
        /// The keys for the number shown and the server's message.
        /// </summary>
        public static string KeyTrackingNumber = "key_tracking_number";
        public static string KeyMessage = "key_message";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem_Result;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_track_an_item_sql_result);

            new CustomToolbar(this, StringResource.track_an_item);
            footer = new Footer(this, thisViewType);

            // This may be null or blank, and then the standard not-yet-available text is shown.
            var message = Intent.GetStringExtra(KeyMessage);

            // Shown upper-cased; a missing extra leaves the text null.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_tracking_number), Intent.GetStringExtra(KeyTrackingNumber)?.ToUpper(), FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.DarkGreyHex6C6C6C);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_message), string.IsNullOrWhiteSpace(message) ? StringResource.tracking_not_yet_available : message, FontSizeType.Large, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var buttonTrackAnother = FindViewById<ButtonPrimary>(Resource.Id.button_track_another_item);
            buttonTrackAnother.Text = StringResource.track_another_item;
            // Closing returns to the screen that opened this one.
            buttonTrackAnother.Click += (sender, e) => Finish();
        }
    }
}
