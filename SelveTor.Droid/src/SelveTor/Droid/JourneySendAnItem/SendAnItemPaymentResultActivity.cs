/*
 * Shows the result of a payment by reading a success flag and a status name from the starting
 * intent into two fields, then choosing the icon, message and button label from them. The button
 * and back handlers read those same fields later. On success, the button marks the pending
 * transaction paid and opens order confirmation. On failure, it returns to the confirm screen for
 * another attempt. Back navigation goes to the first step for order-code, merchant-configuration
 * or general failures, and to the confirm screen otherwise. Tracking is stopped once the screen is
 * built and restarted before leaving on the failure or back paths.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils.WorldPay;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.JourneySendAnItem
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class SendAnItemPaymentResultActivity : SendAnItemBaseActivity
    {
        LinearLayout ll_root;

        /// <summary>
        /// Intent extra names that a caller must use to pass the result into this screen.
        /// </summary>
        public static string KeySuccess = "success";
        public static string KeyStatus = "status";
        /// <summary>
        /// This stays false when the success extra is absent, so a missing result is shown as a
        /// failure.
        /// </summary>
        public bool _isSuccessful;
        public WorldPayStatusType _worldPayStatusType;

        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.layout_send_an_item_payment_result);

            if (IntentHelper.ContainsKey(Intent, KeySuccess))
            {
                _isSuccessful = Intent.GetBooleanExtra(KeySuccess, false);
                IntentHelper.ClearKey(Intent, KeySuccess);
            }

            if (IntentHelper.ContainsKey(Intent, KeyStatus))
            {
                // The return value is ignored. If the string is missing or unknown, TryParse sets
                // the field to the enum's default value.
                Enum.TryParse<WorldPayStatusType>(Intent.GetStringExtra(KeyStatus), out _worldPayStatusType);
                IntentHelper.ClearKey(Intent, KeyStatus);
            }

            new CustomToolbar(this, StringResource.payment_status, null, null, false);

            footer = new Footer(this, thisViewType);

            ll_root = FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            ImageView imageView_status = FindViewById<ImageView>(Resource.Id.imageView_status);
            if (_isSuccessful)
            {
                imageView_status.SetBackgroundResource(Resource.Drawable.icon_tick);
            }
            else
            {
                imageView_status.SetImageResource(Resource.Drawable.icon_cancel);
            }

            // The message comes from the parsed status rather than from the success flag, so the
            // same status drives both the text and the back navigation.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tv_statusText), WorldPayHelper.GetWordPayMessage(_worldPayStatusType), Library.SelveTor.Portable.Enums.FontSizeType.Normal_18, FontFaceType.Regular, ColorHelper.DarkGreyHex6C6C6C);

            var button = FindViewById<ButtonPrimary>(Resource.Id.bt_next);
            button.Text = _isSuccessful ? StringResource.proceed : StringResource.try_again;
            button.Click += ButtonNext_Click;

            // ViewToTrackOnRender is null, so the failure view is tracked here explicitly and only
            // for unsuccessful payments.
            if (!_isSuccessful)
            {
                TorvarelHelper.TrackView(Application, TorvarelViewType.SendAnItem_PaymentFailure, null);
            }

            StopTrackingData();
        }

        void ButtonNext_Click(object sender, EventArgs e)
        {
            if (_isSuccessful)
            {
                SendAnItemProgressModel.PendingTransactionHasBeenPaid();

                // The pending collection is marked paid only when the collection journey came from
                // send-an-item and a collection is actually awaiting payment.
                if (ConsumerCollectionProgressModel.Instance.IsComingFromSendAnItemJourney && ConsumerCollectionProgressModel.Instance.CollectionPendingPayment != null)
                {
                    ConsumerCollectionProgressModel.Instance.PendingCollectionHasBeenPaid();
                }

                TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_PaymentSuccess.ProceedEvent);
                TransitionHelper.StartActivity<SendAnItemOrderConfirmationActivity>(this, thisViewType);
            }
            else
            {
                StartTrackingData();
                // Cancelled and refused payments are counted as a cancellation retry. Every other
                // failed status is counted as a failure retry.
                if (_worldPayStatusType == WorldPayStatusType.CANCELLED || _worldPayStatusType == WorldPayStatusType.REFUSED)
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_PaymentCancelled.TryAgainEvent);

                }
                else
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.SendAnItem_PaymentFailure.TryAgainEvent);

                }
                TransitionHelper.StartActivityClearSingleTop<SendAnItemConfirmActivity>(this, thisViewType);
            }
        }

        public override void OnBackClicked()
        {
            StartTrackingData();
            // These three statuses send the user back to the first step, while any other status,
            // including success, returns to the confirm screen.
            if (_worldPayStatusType == WorldPayStatusType.INVALIDORDERCODE ||
                _worldPayStatusType == WorldPayStatusType.INVALIDMERCHANTCONFIGURATION ||
                _worldPayStatusType == WorldPayStatusType.FAILURE)
            {
                TransitionHelper.StartActivityClearSingleTop<SendAnItemStep1Activity>(this, FooterViewType.None);
            }
            else
            {
                TransitionHelper.StartActivityClearSingleTop<SendAnItemConfirmActivity>(this, FooterViewType.None);
            }
        }
    }
}
