/*
 * Hooks a WebView's page events to hide an optional loading dialog and to turn load failures into
 * an OK dialog that closes the host activity. The dialog is hidden when a page finishes, when any
 * request is intercepted, and on every error path. Network errors other than timeouts always show
 * the error dialog. HTTP errors show it only until _ignoreError is set, which happens on the first
 * intercepted request or on a timeout or null error.
 */
using SelveTor.Droid.Helper;
using Android.Webkit;
using Android.Net.Http;
using SelveTor.Droid.Dialogs;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Base
{
    class AccessibilityWebViewClient : WebViewBaseClient
    {
        private readonly LoadingDialog _loadingDialog;
        /// <summary>
        /// Once true it stays true for this client's lifetime, because no code here sets it back to
        /// false.
        /// </summary>
        private bool _ignoreError;

        public AccessibilityWebViewClient(Android.App.Activity activity, LoadingDialog loadingDialog = null)
            : base(activity)
        {
            _loadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _loadingDialog?.Hide();
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            _ignoreError = true;
            _loadingDialog?.Hide();
            return base.ShouldInterceptRequest(view, request);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            if (error != null && error.ErrorCode != Android.Webkit.ClientError.Timeout)
            {
                ShowErrorAsync();
            }
            else
            {
                _loadingDialog?.Hide();
                _ignoreError = true;
            }
            
            base.OnReceivedError(view, request, error);           
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            _loadingDialog?.Hide();
            if (_ignoreError)
                return;
            ShowErrorAsync();
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            // Only SSL errors for the page's original URL reach the base handler, and for any
            // other URL this override makes no call on the handler.
            if (view.OriginalUrl == error.Url)
            {
                base.OnReceivedSslError(view, handler, error);
            }
        }

        private void ShowErrorAsync()
        {
            _loadingDialog?.Hide();
            // Confirming the dialog runs the callback, which finishes the activity.
            AlertHelper.ShowOkDialog(_activity, null, StringResource.sorry_there_was_a_problem_, () => { _activity.Finish(); }, false);
        }
    }
}
