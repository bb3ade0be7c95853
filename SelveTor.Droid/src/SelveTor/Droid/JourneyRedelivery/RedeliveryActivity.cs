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
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyHistory;

namespace SelveTor.Droid.JourneyRedelivery
{
    /// <summary>
    /// Landing screen of the redelivery journey: book a redelivery from the card, see the
    /// redeliveries booked on this device, or read how it works.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RedeliveryActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Redelivery;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_redelivery);

            new CustomToolbar(this, StringResource.book_a_redelivery);
            footer = new Footer(this, thisViewType);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textview_title), StringResource.book_a_redelivery, FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.DarkGreyHex6C6C6C);

            var buttonBook = FindViewById<ButtonPrimary>(Resource.Id.button_book_redelivery);
            buttonBook.Text = StringResource.book_a_redelivery;
            // A booking always starts with the details from the card.
            buttonBook.Click += (sender, e) => TransitionHelper.StartActivity<RedeliveryDetailsFromCardActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight);

            var buttonHistory = FindViewById<ButtonTertiary>(Resource.Id.button_redelivery_history);
            buttonHistory.Text = StringResource.redelivery_history;
            // The history lists only redeliveries saved on this device.
            buttonHistory.Click += (sender, e) => TransitionHelper.StartActivity<RedeliveryHistoryActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight);

            // The help page opens with the default transition, unlike the two buttons, which
            // slide.
            FindViewById<TextviewPrimary>(Resource.Id.textview_help_link).SetTextLink(StringResource.need_help_with_booking_a_redelivery, ColorHelper.RedHexD40918, ColorHelper.LightRedHexE14D55,
                () => TransitionHelper.StartActivity<RedeliveryPreviewActivity>(this, thisViewType));
        }
    }
}
