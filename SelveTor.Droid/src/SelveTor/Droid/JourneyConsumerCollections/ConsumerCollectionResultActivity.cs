using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils.WorldPay;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    /// <summary>
    /// The outcome of paying for a collection. On success the pending collection becomes the
    /// booked one and Proceed shows it; on failure Try again returns to the checkout.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionResultActivity : ConsumerCollectionsBaseActivity
    {
        /// <summary>
        /// The screen that starts this one must put its extras under these exact keys.
        /// </summary>
        public static string KeySuccess = "success";
        public static string KeyStatus = "status";
        public static string CanDisplayEmailNotify = "can_display_email_notify";

        private bool isSuccessful;
        private bool canDisplayEmailNotify;
        private WorldPayStatusType worldPayStatusType;

        protected override int ContentViewId => Resource.Layout.layout_send_an_item_payment_result;

        protected override bool DisplayWarningOnNavigateAway => false;

        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing extra reads as false, so the result shows as a failure.
            isSuccessful = Intent.GetBooleanExtra(KeySuccess, false);
            canDisplayEmailNotify = Intent.GetBooleanExtra(CanDisplayEmailNotify, false);
            // A free collection comes here with no status; the status then stays NOT_SET.
            Enum.TryParse(Intent.GetStringExtra(KeyStatus), out worldPayStatusType);

            new CustomToolbar(this, StringResource.payment_status);

            FindViewById<LinearLayout>(Resource.Id.ll_root).SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            var imageViewStatus = FindViewById<ImageView>(Resource.Id.imageView_status);
            if (isSuccessful)
            {
                imageViewStatus.SetBackgroundResource(Resource.Drawable.icon_tick);
            }
            else
            {
                imageViewStatus.SetImageResource(Resource.Drawable.icon_cancel);
            }

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_statusText), GetStatusMessage(), FontSizeType.Normal_18, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var button = FindViewById<ButtonPrimary>(Resource.Id.bt_next);
            button.Text = isSuccessful ? StringResource.proceed : StringResource.try_again;
            button.Click += (sender, e) => GoOn();
        }

        /// <summary>
        /// Back does the same as the button, so it never returns to the payment screen behind.
        /// </summary>
        public override void OnBackClicked()
        {
            GoOn();
        }

        private string GetStatusMessage()
        {
            // The address line shows only on success when the caller allows it; every other case
            // takes its message from the status. With no sender details the sentence ends at "to".
            if (isSuccessful && canDisplayEmailNotify)
            {
                return $"{StringResource.a_confirmation_was_sent_to} {ProgressModelInstance.ConsumerCollectionsRequestModel.SenderDetails?.SenderEmail}";
            }

            return WorldPayHelper.GetWordPayMessage(worldPayStatusType);
        }

        private void GoOn()
        {
            if (isSuccessful)
            {
                // The collection is marked paid before the confirmation opens, because the
                // confirmation shows the booked one.
                ProgressModelInstance.PendingCollectionHasBeenPaid();
                // Records this screen as the caller for the confirmation that follows.
                LastCallerName = nameof(ConsumerCollectionResultActivity);
                TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsConfirmationActivity>(this, thisViewType, Enums.TransitionAnimationType.None);
            }
            else
            {
                TransitionHelper.StartActivityClearSingleTop<ConsumerCollectionsCheckoutActivity>(this, thisViewType, Enums.TransitionAnimationType.None);
            }
        }
    }
}
