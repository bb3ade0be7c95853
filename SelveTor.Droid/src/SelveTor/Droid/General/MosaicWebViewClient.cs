/*
 * Web view client that hides a loading dialog when a page finishes and turns load, HTTP and SSL
 * errors into an alert that sends the user back. OnPageStarted records the page URL, and
 * ShouldInterceptRequest compares each request with it, so HTTP errors raise the alert only for
 * the page itself and not for its other resources. Mail links, PDF links and plain http links are
 * taken off the default loading path.
 */
using Android.Annotation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.General
{
    internal class MosaicWebViewClient : WebViewClient
    {
        protected readonly LoadingDialog LoadingDialog;
        protected readonly Activity Activity;

        /// <summary>
        /// True while the most recently intercepted request was for a URL other than the page
        /// recorded in OnPageStarted.
        /// </summary>
        private bool _ignoreError;

        private string _initialUrl;

        public MosaicWebViewClient(Activity activity, LoadingDialog loadingDialog)
        {
            Activity = activity;
            LoadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
        }

        [System.Obsolete("deprecated")]
        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            // This older overload acts only from Kitkat up to but not including M; from M on, the
            // request-based overload below reports errors.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.Kitkat) && Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                ShowErrorAsync();
                base.OnReceivedError(view, errorCode, description, failingUrl);
            }
        }

        [TargetApi(Value = 23)] public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            ShowErrorAsync();
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);

            // An HTTP error on a resource such as an image leaves the flag true, so no alert is
            // shown for it.
            if (_ignoreError == false)
            {
                _ignoreError = false;
                ShowErrorAsync();
            }
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // For example, with the page recorded as .../home, a request for .../home gives false
            // and a request for .../logo.png gives true.
            _ignoreError = _initialUrl != request.Url.ToString();

            return base.ShouldInterceptRequest(view, request);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            ShowErrorAsync();
            base.OnReceivedSslError(view, handler, error);
        }

        protected void ShowErrorAsync()
        {
            LoadingDialog?.Hide();
            // The OK callback is OnBackPressed, so closing the alert also leaves the page.
            AlertHelper.ShowOkDialog(Activity, null, StringResource.error_there_was_a_problem_please_try_again_later,
                Activity.OnBackPressed, false);
        }
        
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (request.Url.ToString().StartsWith("mailto"))
            {
                Intent emailIntent = new Intent(Intent.ActionSendto);
                emailIntent.SetData(Uri.Parse(request.Url.ToString()));
                Activity.StartActivity(Intent.CreateChooser(emailIntent, "Send Email Via"));
                return true;
            }
            // Any link ending in .pdf opens in another app through a view intent instead of
            // loading in this web view.
            if (request.Url.ToString().EndsWith(".pdf"))
            {
                Android.Net.Uri uri = request.Url;
                Intent intent = new Intent(Intent.ActionView, uri);
                Activity.StartActivity(intent);
                return true;
            }
            if (request.Url.ToString().StartsWith("http://"))
            {
                string url = "https://" + request.Url.ToString().Substring("http://".Length);
                view.LoadUrl(url);
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, request);
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            _initialUrl = url;
            // When the Kitkat version check fails, https pages are not loaded here: loading stops,
            // the activity goes back, and the URL is handed to another app.
            if (_initialUrl.StartsWith("https://") && !VersionHelper.CheckSystemVersion(BuildVersionCodes.Kitkat))
            {
                view.StopLoading();
                Activity.OnBackPressed();
                var uri = Uri.Parse(_initialUrl);
                var intent = new Intent(Intent.ActionView, uri);
                Activity.StartActivity(intent);
                return;
            }

            base.OnPageStarted(view, url, favicon);
        }
    }
}
