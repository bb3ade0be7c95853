/*
 * WebView client that hides the loading dialog once a page finishes and sends PDF links to an
 * external viewer through the transition helper.
 */
using Android.App;
using Android.Content;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Base
{
    internal class SendItemWebViewClient : WebViewBaseClient
    {
        protected readonly LoadingDialog LoadingDialog;
        protected readonly Activity Activity;

        public SendItemWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity)
        {
            Activity = activity;
            LoadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            LoadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Only URLs containing ".pdf?" match, so a PDF link with no query string is not sent
            // out.
            if (request.Url.ToString().Contains(".pdf?"))
            {
                TransitionHelper.StartActivity(Activity, new Intent(Intent.ActionView, request.Url), FooterViewType.None, Enums.TransitionAnimationType.None);
            }

            // Returns false for every request, so the WebView also goes on loading each URL
            // itself, including the ones passed to a viewer.
            return false;
        }
    }
}
