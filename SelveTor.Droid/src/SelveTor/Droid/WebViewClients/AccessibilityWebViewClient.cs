/*
 * Web view client that hides the loading dialog when a page finishes or a request is intercepted.
 * It turns load errors into an OK dialog that finishes the activity. Once any request is
 * intercepted, IgnoreError is set, so later HTTP errors only hide the loading dialog. Timeouts and
 * null errors are handled quietly. SSL errors reach the base handler only when they concern the
 * page's original URL.
 */
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using Library.SelveTor.Portable.SharedResources;
using Activity = Android.App.Activity;

namespace SelveTor.Droid.WebViewClients
{
    internal class AccessibilityWebViewClient : MosaicWebViewBaseClient
    {
        public AccessibilityWebViewClient(Activity activity, LoadingDialog loadingDialog = null) : base(activity,
            loadingDialog)
        {
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // This runs on every intercepted request, so any HTTP error reported after loading has
            // begun no longer shows the error dialog.
            IgnoreError = true;
            LoadingDialog?.Hide();
            return base.ShouldInterceptRequest(view, request);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            // A null error takes the same path as a timeout: the loading dialog is hidden and
            // errors are marked ignored, with no dialog shown.
            if (error != null && error.ErrorCode != ClientError.Timeout)
            {
                ShowError();
            }
            else
            {
                LoadingDialog?.Hide();
                IgnoreError = true;
            }
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request,
            WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            LoadingDialog?.Hide();
            if (IgnoreError) return;
            ShowError();
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error)
        {
            // For SSL errors on any URL other than the page's original one, this override does
            // nothing and makes no call on the handler.
            if (view != null && error != null && view.OriginalUrl == error.Url)
            {
                base.OnReceivedSslError(view, handler, error);
            }
        }

        private void ShowError()
        {
            LoadingDialog?.Hide();
            // Confirming the dialog calls Activity.Finish, which closes the screen that hosted the
            // web view.
            TooltipDialog.ShowOkDialog(Activity, null, StringResource.sorry_there_was_a_problem_, Activity.Finish);
        }
    }
}
