/*
 * Watches the send-item payment flow and shows the app-review dialog at most once, after a payment
 * thank-you page is reached. Page start, page finish and link loading each pass the URL to
 * CheckForPaymentThankYouPage. That method queues the dialog after 1500 ms for signed-in users
 * when AppReviewManager allows it. A processing URL starts a one-second timer instead, which reads
 * window.location.href from the page on each tick and checks the answer in OnReceiveValue.
 * _hasDialogShown, the timer and the stored web view are shared across these paths.
 */
using Android.App;
using Android.Graphics;
using Android.Webkit;
using Java.Lang;
using Library.SelveTor.Portable.Helper;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Activities;
using SelveTor.Droid.AppReview;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using System.Timers;

namespace SelveTor.Droid.WebViewClients
{
    internal class SendItemWebViewClient(Activity activity, LoadingDialog loadingDialog) : MosaicWebViewBaseClient(activity, loadingDialog), IValueCallback
    {
        /// <summary>
        /// Set by DisplayEnjoyingOurAppDialog. Once it is true, no new delayed dialog, polling
        /// timer or OnReceiveValue dialog is started.
        /// </summary>
        private bool _hasDialogShown;
        private readonly Activity _activity = activity;
        private const string PaymentThankYouPath = "payment/thankyou";
        private const string PaymentProcessingPath = "payment/processing";
        private System.Timers.Timer _timer;
        private int _elapsedTime = 0;
        /// <summary>
        /// Polling budget in ms. With the 1000 ms interval, ticks at 1000 through 9000 query the
        /// page, and the tenth tick, at 10000, stops the timer, so there are nine queries at most.
        /// </summary>
        private readonly int _totalTime = 10000;
        private int _interval = 1000;
        private string _url;
        private WebView _webView;

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            if (view != null && !string.IsNullOrWhiteSpace(url))
            {
                // Only OnPageStarted stores the web view. The timer's JavaScript query relies on
                // this stored reference, and skips the query while it is still null.
                _webView = view;
                CheckForPaymentThankYouPage(url);
            }
            base.OnPageStarted(view, url, favicon);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
            if (view != null && !string.IsNullOrWhiteSpace(url))
            {
                CheckForPaymentThankYouPage(url);
            }
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // The base result is discarded. This method always returns false, so the web view
            // loads every link itself after the URL check.
            base.ShouldOverrideUrlLoading(view, request);
            if (request == null || request.Url == null)
            {
                return false;
            }
            CheckForPaymentThankYouPage(request?.Url?.ToString());
            return false;
        }

        private void DisplayEnjoyingOurAppDialog()
        {
            // The page's start and finish (and the link to it) each queue a delayed call; only the
            // first shows the dialog. The flag is set even when the dialog can't be shown, so
            // later thank-you matches won't try again.
            if (_hasDialogShown)
            {
                return;
            }
            _hasDialogShown = true;
            // The dialog appears only when the activity is a SendItemHybridActivity that is
            // neither finishing nor destroyed. It is built and shown on the UI thread.
            if (_activity != null && _activity is SendItemHybridActivity && !_activity.IsFinishing && !_activity.IsDestroyed)
            {
                _activity.RunOnUiThread(() =>
               {
                   new EnjoyingOurAppDialog(_activity, true).Show();
               });
            }
        }
        
        private void CheckForPaymentThankYouPage(string url)
        {
            // Both the page start and finish events can match; _hasDialogShown becomes true only
            // after the 1500 ms delay, so several delayed calls may be queued, of which the first
            // shows the dialog.
            if (url.Contains(PaymentThankYouPath, StringComparison.OrdinalIgnoreCase) || url.Contains("Payment%7CThankYou", StringComparison.OrdinalIgnoreCase))
            {            
                // Anonymous users never get the dialog from this path. The URL test matches the
                // plain path and a percent-encoded variant, ignoring case.
                if (!LoginTokenHelper.IsAnonymousUser && AppReviewManager.Instance.ShouldDialogBeShown() && !_hasDialogShown)
                {
                    DelayHelper.Delay(1500, () =>
                    {
                        DisplayEnjoyingOurAppDialog();                        
                    });
                }
            }
            // A processing URL starts polling for the thank-you address. Repeated matches reuse
            // the timer already created.
            if (url.Contains(PaymentProcessingPath, StringComparison.OrdinalIgnoreCase) && !_hasDialogShown)
            {
                InitiateTimer();
            }
        }


        private void InitiateTimer()
        {
            // The null check keeps one timer per client. StopTimer disposes the timer but leaves
            // the field set, so a later processing URL does not start polling again.
            if (_timer == null)
            {
                _timer = new System.Timers.Timer
                {
                    Interval = _interval
                };
                _timer.Elapsed += Timer_Elapsed;
                _timer.AutoReset = true;
                // Elapsed is raised on a thread-pool thread, so anything touching the web view has
                // to go through RunOnUiThread.
                _timer.Enabled = true;
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _elapsedTime += _interval;
            if (_elapsedTime >= _totalTime)
            {
                StopTimer();
            }
            else
            {
                // EvaluateJavascript must run on the UI thread. The current address comes back to
                // OnReceiveValue, because this object is passed as the callback.
                _activity?.RunOnUiThread(() => { _webView?.EvaluateJavascript($"window.location.href", this); });
            }
        }
        
        private void StopTimer()
        {
            if (_timer != null) _timer.Enabled = false;
            // Unhooks Timer_Elapsed and disposes the timer. _timer still holds the disposed
            // instance afterwards.
            DisposeTimer();
        }
        
        private void DisposeTimer()
        {
            if (_timer != null)
            {
                _timer.Elapsed -= Timer_Elapsed;
                _timer.Dispose();
            }
        }

        public void OnReceiveValue(Java.Lang.Object value)
        {
            // The script result arrives as a JSON-encoded string with quotes, so a Contains test
            // is used rather than an exact match.
            if (value != null && value.ToString().Contains(PaymentThankYouPath, StringComparison.OrdinalIgnoreCase) && !_hasDialogShown)
            {
                // Polling stops first, and then the dialog is shown at once. This path has no 1500
                // ms delay and does not check for anonymous users or ask AppReviewManager.
                StopTimer();
                DisplayEnjoyingOurAppDialog();
            }
        }
    }
}
