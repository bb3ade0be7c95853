/*
 * WebView client for terms pages. It shows the loading dialog when a page starts and hides it when
 * the page finishes. It hands PDF links to a viewer through the transition helper.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Base
{
    internal class TermsAndConditionsWebViewClient : WebViewBaseClient
    {
        protected readonly LoadingDialog LoadingDialog;

        public TermsAndConditionsWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity)
        {
            LoadingDialog = loadingDialog;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);

            // Every page start, redirects included, shows the dialog again; OnPageFinished hides
            // it.
            LoadingDialog?.Show();
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            LoadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Matches ".pdf" anywhere in the URL, with or without a query string.
            if (request.Url.ToString().Contains(".pdf"))
            {
                TransitionHelper.StartActivity(hostActivity, new Intent(Intent.ActionView, request.Url), FooterViewType.None, Enums.TransitionAnimationType.None);
            }

            // False lets the WebView keep loading each URL, PDFs included.
            return false;
        }
    }
}
