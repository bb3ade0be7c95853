/*
 * Base WebView client that stores the host activity and handles SSL errors. An error triggers a
 * certificate-error dialog whose OK button closes the activity, except for errors from three
 * listed hosts or when there is no activity or error.
 */
using Android.App;
using Android.Net.Http;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Dialogs;
using System;

namespace SelveTor.Droid.Base
{
    public class WebViewBaseClient : WebViewClient
    {
        protected readonly Activity hostActivity;

        /// <summary>
        /// The same activity, under the names the clients built on this one use.
        /// </summary>
        protected Activity ParentActivity => hostActivity;
        protected Activity _activity => hostActivity;

        /// <summary>
        /// Leaves hostActivity null, which turns OnReceivedSslError into the base behaviour alone.
        /// </summary>
        public WebViewBaseClient()
        {

        }

        public WebViewBaseClient(Activity activity)
        {
            hostActivity = activity;
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // The default WebViewClient behaviour cancels the failing load, so the checks below
            // only decide whether the user is told.
            base.OnReceivedSslError(view, handler, error);

            if (hostActivity == null || error == null)
            {
                return;
            }
            // Errors from these three hosts return without a dialog, and their loads stay
            // cancelled; each match ignores case.
            if (error.Url != null && error.Url.Contains("tags.tiqcdn.com", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (error.Url != null && error.Url.Contains("s.go-mpulse.net", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (error.Url != null && error.Url.Contains("static.addtoany.com", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            TooltipDialog tooltipDialog = new(hostActivity, StringResource.certificate_error, StringResource.there_was_a_problem_completing_your_request_, null, null, false, false);

            tooltipDialog.AddPositiveButton(hostActivity, StringResource.ok, delegate
            {
                // Closing the host activity is the only way out of the dialog.
                hostActivity.Finish();
            });

            tooltipDialog.Show();
        }
    }
}
