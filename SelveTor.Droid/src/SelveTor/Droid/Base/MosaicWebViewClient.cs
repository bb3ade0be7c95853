/*
 * WebView client that hides an optional loading dialog, appends text to the about page through a
 * JavaScript call and routes links. Load, HTTP and SSL errors all lead to one dialog that finishes
 * the activity. OnPageStarted records the page URL, ShouldInterceptRequest compares each request
 * against it to set _ignoreError, and OnReceivedHttpError reads that flag. As a result, HTTP
 * errors show the dialog only when the latest intercepted request was the page URL itself. Mail,
 * PDF and http links go to other apps. Other links also open externally, except in a few
 * activities where the WebView loads them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Annotation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Base
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class MosaicWebViewClient : WebViewBaseClient
    {
        /// <summary>
        /// Both extras are optional. A null dialog is skipped at each Hide call, and null text is
        /// appended as an empty string.
        /// </summary>
        public MosaicWebViewClient(Activity activity, LoadingDialog loadingDialog = null, string textToAppend = null) : base(activity)

        {
            LoadingDialog = loadingDialog;
            _textToAppend = textToAppend;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            LoadingDialog?.Hide();

            if (url.Contains(StringResource.about_app_file_name, StringComparison.OrdinalIgnoreCase))
            {
                // Backslashes are escaped first so the escapes added afterwards are not doubled.
                // For example, a'b becomes a\'b, which is valid inside the single-quoted
                // JavaScript argument.
                var escapedText = _textToAppend?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
                view.LoadUrl($"javascript:appendText('{escapedText}')");
            }
        }

        [Obsolete("deprecated")]
        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            // This older overload shows the error only before M; from M the newer overload shows it,
            // and its base calls this one too.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.Kitkat) && Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                ShowErrorAsync();
                base.OnReceivedError(view, errorCode, description, failingUrl);
            }
        }

        [TargetApi(Value = (int) BuildVersionCodes.M)]
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            ShowErrorAsync();

            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);

            // Shows the error only when the most recently intercepted request was the page URL
            // recorded in OnPageStarted. Failing subresources are ignored.
            if (_ignoreError == false)
            {
                _ignoreError = false;

                ShowErrorAsync();
            }
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // This is an exact string comparison, so a page URL that differs only by a trailing
            // slash counts as a different request and its HTTP errors are ignored.
            _ignoreError = _initialUrl != request.Url.ToString();

            return base.ShouldInterceptRequest(view, request);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // Every SSL error ends in the same dialog as a load error, and the base method is not
            // called.
            ShowErrorAsync();
        }

        protected void ShowErrorAsync()
        {
            LoadingDialog?.Hide();
            // Pressing OK finishes the parent activity, so any load failure closes the screen.
            AlertHelper.ShowOkDialog(ParentActivity, null, StringResource.sorry_there_was_a_problem_, ParentActivity.Finish, false);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // The mailto prefix check is case-sensitive. The address goes to a send chooser rather
            // than loading in the WebView.
            if (request.Url.ToString().StartsWith("mailto"))
            {
                var intent = new Intent(Intent.ActionSendto);
                intent.SetData(Android.Net.Uri.Parse(request.Url.ToString()));

                TransitionHelper.StartActivity(ParentActivity, Intent.CreateChooser(intent, "Send Email Via"), FooterViewType.None, TransitionAnimationType.None);
            }
            else if (request.Url.ToString().EndsWith(".pdf"))
            {
                // Only URLs ending exactly in .pdf match here, so one followed by a query string
                // falls through to the later branches.
                TransitionHelper.StartActivity(ParentActivity, new Intent(Intent.ActionView, request.Url), FooterViewType.None, TransitionAnimationType.None);
            }
            else if (string.Equals(request.Url.Host, "www.qualtrics.com", StringComparison.OrdinalIgnoreCase))
            {
                //do nothing. the url is a Qualtric survey and we want to load it straight
            }
            else
            {
                // Plain http links are opened externally, switched to https.
                if (request.Url.ToString().StartsWith("http://"))
                {
                    LinkHelper.OpenUrl(ParentActivity, "https://" + request.Url.ToString().Substring("http://".Length));
                }
                else
                {
                    if (ParentActivity is AppFeedbackSurveyActivity && request.Url.ToString().Contains("app-feedback-confirmation-page", StringComparison.OrdinalIgnoreCase))
                    {
                        // False lets the WebView show the feedback confirmation page itself.
                        return false;
                    }

                    if (ParentActivity is ReturnAnItemActivity)
                    {
                        // In this activity every non-mail, non-PDF https link stays inside the
                        // WebView.
                        return false;
                    }

                    // do not open the URL if it's Help > Accessibility. Allow redirection only inside the WebView
                    if (ParentActivity.GetType() == typeof(AccessibilityActivity))
                    {
                        return false;
                    }

                    LinkHelper.OpenUrl(ParentActivity, request.Url.ToString());
                }
            }

            // True cancels the WebView's own load of this URL.
            return true;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            _initialUrl = url;
            // On versions below KitKat, an https page is stopped and the activity closed. The same
            // URL then opens in an external browser.
            if (_initialUrl.StartsWith("https://") && !VersionHelper.CheckSystemVersion(BuildVersionCodes.Kitkat))
            {
                view.StopLoading();

                ParentActivity.Finish();

                TransitionHelper.StartActivity(ParentActivity, LinkHelper.GetBrowserIntent(_initialUrl), FooterViewType.None, TransitionAnimationType.None);
            }
            else
            {
                base.OnPageStarted(view, url, favicon);
            }
        }

        private string _initialUrl;
        private bool _ignoreError;
        protected readonly LoadingDialog LoadingDialog;
        private readonly string _textToAppend;
    }
}
