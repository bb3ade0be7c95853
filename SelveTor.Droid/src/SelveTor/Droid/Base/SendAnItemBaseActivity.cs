/*
 * Base activity for the steps of the send-an-item journey. On creation, some steps check the
 * static shipping services model that all these activities share. If that model is invalid, the
 * step shows an error dialog that resets progress (keeping the weight) and returns to step 1.
 * While an activity is alive, it listens for the progress model's data-expired event, which
 * restarts the journey at step 1 and stops tracking. The tracking flag is also static, so once
 * StartTrackingData is called, every touch on any of these screens sends the progress model to the
 * privacy session manager again, until StopTrackingData runs.
 */
using Android.App;
using Android.OS;
using Library.SelveTor.Portable.Interfaces.Privacy;
using Library.SelveTor.Portable.Models.Privacy;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneySendAnItem;
using System.Linq;
using Enums = SelveTor.Droid.Enums;

namespace SelveTor.Droid.Base
{
    public abstract class SendAnItemBaseActivity : BaseActivity
    {
        /// <summary>
        /// Shared by every subclass instance; a null value fails IsValidShippingServicesModel, so
        /// the listed steps fall back to step 1 until it is set.
        /// </summary>
        protected static SendAnItemShippingServicesModel shippingServicesModel = null;

        /// <summary>
        /// Static, so the tracking state set on one screen carries over to the next screen of the
        /// journey.
        /// </summary>
        private static bool ShouldTrackData = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Only these steps need the shipping model; step 1 and any others skip the check.
            if (this is SendAnItemStep2Activity || this is SendAnItemStep4Activity || this is SendAnItemArMeasureActivity
                || this is SendAnItemSummaryActivity || this is SendAnItemConfirmActivity)
            {
                if (!IsValidShippingServicesModel(shippingServicesModel))
                {
                    AlertHelper.ShowOkDialog(this, null, StringResource.sorry_unfortunately_something_went_wrong_please_try_again, () =>
                    {
                        // The weight is read before Clear and written back after, so it is the one
                        // value that survives the reset.
                        int weight = SendAnItemProgressModel.Instance.Weight;

                        SendAnItemProgressModel.Instance.Clear();

                        SendAnItemProgressModel.Instance.Weight = weight;

                        TransitionHelper.StartActivityClearSingleTop<SendAnItemStep1Activity>(this, thisViewType, Enums.TransitionAnimationType.None);
                    }, false);
                }
            }

            // Paired with the unsubscribe in OnDestroy, so a destroyed activity no longer shows
            // the expiry dialog.
            SendAnItemProgressModel.Instance.OnDataExpired += DataExpired;
        }

        protected override void OnDestroy()
        {
            SendAnItemProgressModel.Instance.OnDataExpired -= DataExpired;

            base.OnDestroy();
        }

        public bool IsInEditMode()
        {
            // Needs both a pending payment transaction and a dirty form on step 4, 5, 6 or 7; a
            // pending transaction with all four forms clean is not edit mode.
            return SendAnItemProgressModel.PaymentPendingTransactionModel != null &&
                   (SendAnItemStep4Activity.IsFormDirty || SendAnItemStep5Activity.IsFormDirty || SendAnItemStep6Activity.IsFormDirty || SendAnItemStep7Activity.IsFormDirty);
        }

        public override bool DispatchTouchEvent(Android.Views.MotionEvent ev)
        {
            // While tracking is on, each touch event re-sends the whole progress model before
            // normal dispatch.
            if (ShouldTrackData)
            {
                PrivacySessionManager.Instance.TrackData(SendAnItemProgressModel.Instance);
            }

            return base.DispatchTouchEvent(ev);
        }

        private void DataExpired(object sender, System.EventArgs e)
        {
            AlertHelper.ShowOkDialog(this, string.Empty, StringResource.to_progress_with_your_order_, delegate
            {
                Android.Content.Intent intent = new(this, typeof(SendAnItemStep1Activity));
                // ClearTask with NewTask empties the back stack, so step 1 becomes the only screen
                // in the task.
                intent.SetFlags(Android.Content.ActivityFlags.ClearTask | Android.Content.ActivityFlags.NewTask);
                StartActivity(intent);
            }, false);

            // Runs as soon as the dialog is shown, not when OK is pressed.
            StopTrackingData();
        }

        protected void StartTrackingData()
        {
            ShouldTrackData = true;

            PrivacySessionManager.Instance.TrackData(SendAnItemProgressModel.Instance);
        }

        protected void StopTrackingData()
        {
            ShouldTrackData = false;

            PrivacySessionManager.Instance.StopTracking(SendAnItemProgressModel.Instance);
        }

        protected bool IsValidShippingServicesModel(SendAnItemShippingServicesModel shippingServices)
        {
            if (shippingServices?.ShippingServices != null)
            {
                // Valid only when the list exists and every service has PackageFormats; an empty
                // list counts as valid because Any returns false.
                return !shippingServices.ShippingServices.Any(shippingService => shippingService.PackageFormats == null);
            }

            return false;
        }
    }
}
