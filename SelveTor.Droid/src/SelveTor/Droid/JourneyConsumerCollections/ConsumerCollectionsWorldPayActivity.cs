/*
 * Hosts an embedded payment web page within the consumer collections journey and passes its
 * outcome to the result screen. OnCreate reads the payment address from the launching intent,
 * builds the toolbar, shows a loading dialog, then starts the web view setup without awaiting it.
 * A custom web view client gets that dialog and a callback. When the callback runs, it packs the
 * success flag, status and email-notify flag into an intent for ConsumerCollectionResultActivity.
 */
using System;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.View;
using SelveTor.Droid.Extensions;
using SelveTor.Droid.Survey;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using ZXing;
using AndroidX.AppCompat.Content.Res;

namespace SelveTor.Droid.JourneyConsumerCollections
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class ConsumerCollectionsWorldPayActivity : ConsumerCollectionsBaseActivity
    {
        /// <summary>
        /// The navigate-away warning is enabled exactly when the survey manager reports surveys
        /// enabled.
        /// </summary>
        protected override bool DisplayWarningOnNavigateAway => SurveyManager.Instance.SurveyEnabled;

        /// <summary>
        /// Intent extra key under which the launching screen passes the payment address.
        /// </summary>
        public static string WorldPayUri = "worldPayUri";
        /// <summary>
        /// Remains empty when the intent lacks the key, and that value is still passed to LoadUrl.
        /// </summary>
        private string _worldPayUri = string.Empty;
        protected override int ContentViewId => Resource.Layout.activity_consumer_collections_world_pay;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ConsumerCollectionsBookCollectionCheckoutPaymentMethod;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (IntentHelper.ContainsKey(Intent, WorldPayUri))
            {
                _worldPayUri = Intent.GetStringExtra(WorldPayUri);
                IntentHelper.ClearKey(Intent, WorldPayUri);
            }

            new CustomToolbar(this, StringResource.checkout);

            // This same dialog instance is handed to the web view client below.
            loadingDialog = new LoadingDialog(this);
            loadingDialog.Show();

            SetUpWebViewAsync();
        }

        /// <summary>
        /// Being async void, this returns to OnCreate at its first await, and OnCreate cannot
        /// observe its exceptions.
        /// </summary>
        private async void SetUpWebViewAsync()
        {
            WebView paymentWebView = FindViewById<WebView>(Resource.Id.worldpay_webview);
            if (paymentWebView != null)
            {
                // Alongside the callback, the client receives the confirmation view type plus
                // failure and cancellation error values read from new view-type instances.
                paymentWebView.WebViewClient = new WorldPayWebViewClient(this, loadingDialog, PaymentResultCallback,
                    TorvarelViewType.ConsumerCollectionsBookCollectionOrderConfirmation,
                    new Library.SelveTor.Portable.Torvarel.ViewTypes.TorvarelViewTypeConsumerCollectionsBookCollectionPaymentFailure().ErrorPaymentFailure,
                    new Library.SelveTor.Portable.Torvarel.ViewTypes.TorvarelViewTypeConsumerCollectionsBookCollectionPaymentCancelled().ErrorPaymentCancelled);
                paymentWebView.LoadUrl(_worldPayUri);
            }

            await paymentWebView.PollForLoadingIndicator(2000);
        }

        /// <summary>
        /// Invoked through the web view client. The extras use keys published by the result
        /// activity, and the transition uses no animation, with thisViewType as the origin view.
        /// </summary>
        private void PaymentResultCallback(bool isSuccess, string status, bool canDisplayEmailNotify)
        {
            Intent intent = new Intent(this, typeof(ConsumerCollectionResultActivity));
            intent.PutExtra(ConsumerCollectionResultActivity.KeySuccess, isSuccess);
            intent.PutExtra(ConsumerCollectionResultActivity.KeyStatus, status);
            intent.PutExtra(ConsumerCollectionResultActivity.CanDisplayEmailNotify, canDisplayEmailNotify);
            TransitionHelper.StartActivity(this, intent, thisViewType,
                Enums.TransitionAnimationType.None);
        }
    }
}
