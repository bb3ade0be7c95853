/*
 * Keeps competition pages whose URL contains "thank-you" inside the web view, and sends every
 * other link to the external browser. The loading dialog is hidden whenever a page finishes.
 */
using Android.App;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using System;

namespace SelveTor.Droid.WebViewClients
{
    internal class CompetitionWebViewClient : MosaicWebViewBaseClient
    {
        public CompetitionWebViewClient(Activity activity, LoadingDialog loadingDialog)
            :base(activity, loadingDialog)
        {
            
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (request?.Url == null)
                return false;

            string url = request.Url.ToString();

            // The check ignores case, so a link ending in /Thank-You stays in the view. Any other
            // non-blank link is opened externally, and true tells the web view not to load it.
            if (string.IsNullOrWhiteSpace(url) ||
                url.Contains(value: "thank-you", StringComparison.OrdinalIgnoreCase))
                return false;

            OpenLinkInExternalBrowser(url);
            return true;
        }
    }
}
