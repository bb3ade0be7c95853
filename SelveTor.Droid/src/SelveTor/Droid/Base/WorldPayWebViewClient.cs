/*
 * Watches the URLs a payment page moves through and turns them into a payment result.
 * ShouldOverrideUrlLoading (both overloads) and OnPageStarted pass URLs into HandleUrl. HandleUrl
 * reads a status from the URL, reports it to analytics and calls PaymentResultCallback. Success is
 * reported after a one-second delay with the loading dialog shown, while failure and cancellation
 * are reported at once. _lastHandledUrl stops the same URL from being reported twice in a row.
 * Load errors go to ShowErrorAsync, and the SDK version checks keep each error or URL from being
 * handled by both overloads.
 */
using Android.Annotation;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Google.Android.Material.Snackbar;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils.WorldPay;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;
using System;

namespace SelveTor.Droid.Base
{
    internal class WorldPayWebViewClient : MosaicWebViewClient
    {
        /// <summary>
        /// Milliseconds to wait between detecting success and calling the success callback.
        /// </summary>
        private static readonly int ForcePaymentDelay = 1000;

        /// <summary>
        /// Receives (success, status string, flag); the flag is true only on the delayed success
        /// path.
        /// </summary>
        private Action<bool, string, bool> PaymentResultCallback;

        /// <summary>
        /// Only the most recent handled URL is kept, so the sequence A, B, A reports A twice.
        /// </summary>
        private string _lastHandledUrl;

        private readonly TorvarelViewType _torvarelViewTypePaymentSuccess;
        private readonly NetworkError _torvarelErrorPaymentFailure;
        private readonly NetworkError _torvarelErrorPaymentCancelled;

        public WorldPayWebViewClient(Activity activity, LoadingDialog loadingDialog, Action<bool, string, bool> paymentResultCallback, TorvarelViewType torvarelViewTypePaymentSuccess, NetworkError torvarelErrorPaymentFailure, NetworkError torvarelErrorPaymentCancelled) :
            base(activity, loadingDialog)
        {
            PaymentResultCallback = paymentResultCallback;

            _torvarelViewTypePaymentSuccess = torvarelViewTypePaymentSuccess;

            _torvarelErrorPaymentFailure = torvarelErrorPaymentFailure;

            _torvarelErrorPaymentCancelled = torvarelErrorPaymentCancelled;
        }

        [System.Obsolete("TargetApi lower than M=23")]
        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            // On M and above, the request-based overload handles errors, so this one acts only on
            // older systems.
            if (!VersionHelper.CheckSystemVersion(BuildVersionCodes.M))
            {
                ShowErrorAsync();
            }
        }

        [TargetApi(Value = (int)BuildVersionCodes.M)]
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            ShowErrorAsync();
        }

        [System.Obsolete("TargetApi lower than N=24")]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // On N and above, the request-based overload handles URLs; here HandleUrl's result is
            // ignored and the base result is returned.
            if (!VersionHelper.CheckSystemVersion(BuildVersionCodes.N))
            {
                HandleUrl(url);
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

        [TargetApi(Value = (int)BuildVersionCodes.N)]
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Returning true for a handled URL stops the WebView from loading the result page.
            return HandleUrl(request.Url.ToString());
        }

        public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
           // Page start also checks the URL, so redirects missed by ShouldOverrideUrlLoading are
           // still caught; a URL already handled is not reported again.
           HandleUrl(url);
        }

        private bool HandleUrl(string url)
        {
            // A repeat returns true, so the load is cancelled again without a second callback.
            if (url == _lastHandledUrl)
            {
                return true;
            }

            bool urlHandled = false;

            // Enum.TryParse matches status names and case exactly and also accepts numeric
            // strings; a numeric status that is not a named value goes to the default branch.
            string status = WorldPayHelper.GetWorldPayStatus(url);

            if (Enum.TryParse(status, out WorldPayStatusType formattedStatus))
            {
                switch (formattedStatus)
                {
                    case WorldPayStatusType.AUTHORISED:
                    case WorldPayStatusType.CAPTURED:
                    case WorldPayStatusType.RESOLVED:
                        // The dialog stays up during the delay; the success callback is left to
                        // deal with it.
                        LoadingDialog.Show();

                        DelayHelper.Delay(ForcePaymentDelay, () =>
                        {
                            // Only the two known success view types set a send-transaction flag;
                            // any other type only tracks the view.
                            if (_torvarelViewTypePaymentSuccess == TorvarelViewType.SendAnItem_PaymentSuccess)
                            {
                                SendAnItemProgressModel.Instance.SendTransactionDataToTorvarel = true;
                            }

                            else if (_torvarelViewTypePaymentSuccess == TorvarelViewType.ConsumerCollectionsBookCollectionOrderConfirmation)
                            {
                                ConsumerCollectionProgressModel.Instance.SendTransactionDataToTorvarel = true;
                            }

                            TorvarelHelper.TrackView(hostActivity.Application, _torvarelViewTypePaymentSuccess, null);

                            PaymentResultCallback(true, status, true);
                        });

                        break;
                    case WorldPayStatusType.ERROR:
                    case WorldPayStatusType.ENTRY:
                    case WorldPayStatusType.CANCELLED:
                    case WorldPayStatusType.REFUSED:

                        // CANCELLED is reported with the cancellation error, while ERROR, ENTRY
                        // and REFUSED use the failure error.
                        TorvarelHelper.TrackError(hostActivity.Application, formattedStatus == WorldPayStatusType.CANCELLED ? _torvarelErrorPaymentCancelled : _torvarelErrorPaymentFailure);

                        PaymentResultCallback(false, status, false);

                        break;
                    // Any other parsed value, such as AWAITEVENT, is treated as a failure.
                    default:

                        TorvarelHelper.TrackError(hostActivity.Application, _torvarelErrorPaymentFailure);

                        PaymentResultCallback(false, status, false);

                        break;
                }

                urlHandled = true;
            }

            else if (url.ToString().Contains("payment/cancel"))
            {
                TorvarelHelper.TrackError(hostActivity.Application, _torvarelErrorPaymentCancelled);

                PaymentResultCallback(false, WorldPayStatusType.AWAITEVENT.ToString(), false);

                urlHandled = true;
            }

            // Unhandled URLs are not recorded, so they never replace the last handled URL.
            if (urlHandled)
            {
                _lastHandledUrl = url;
            }

            return urlHandled;
        }
    }
}
