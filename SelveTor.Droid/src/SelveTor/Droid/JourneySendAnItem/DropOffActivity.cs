using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils.DropOff;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyServicesNearYou;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// Where an item bought with a service can be dropped off, and a way to find the nearest such
    /// place.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan | SoftInput.StateHidden)]
    public class DropOffActivity : BaseActivity
    {
        public static string ShippingServiceIdentifier = "shipping_service_identifier";

        /// <summary>
        /// The screen that opened this one: from the send-an-item journey it is shown as a step of
        /// that journey, from elsewhere as a screen of its own.
        /// </summary>
        public static string CallingActivityName = "calling_activity_name";

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem_FindNearestDropOff;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_drop_off);

            var fromSendAnItem = Intent.GetStringExtra(CallingActivityName) == "SendActivity";
            new CustomToolbar(this, fromSendAnItem ? StringResource.send_an_item : StringResource.find_nearest_drop_off);
            footer = new Footer(this, thisViewType);

            // A service the app does not know has no drop-off places to list.
            var shippingServiceIdentifier = Intent.GetStringExtra(ShippingServiceIdentifier);
            var shippingService = string.IsNullOrEmpty(shippingServiceIdentifier) ? null : DropOffLocationMapper.GetShippingServiceInfo(shippingServiceIdentifier);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_title), StringResource.find_your_nearest_dropoff_location, FontSizeType.Large, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_description), shippingService?.GenerateDescription() ?? string.Empty, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var buttonFind = FindViewById<ButtonPrimary>(Resource.Id.button_find_nearest_drop_off);
            buttonFind.Text = StringResource.find_my_nearest_dropoff;
            buttonFind.Click += FindNearestClick;
        }

        /// <summary>
        /// Services near you, showing only the places where the item's service can be dropped off.
        /// </summary>
        private void FindNearestClick(object sender, EventArgs e)
        {
            TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_FindNearestDropOff.FindNearestDropOffEvent);
            var intent = new Android.Content.Intent(this, typeof(ServicesNearYouActivity));
            intent.PutExtra(ShippingServiceIdentifier, Intent.GetStringExtra(ShippingServiceIdentifier));
            TransitionHelper.StartActivity(this, intent, FooterViewType.FindAnItem);
        }
    }
}
