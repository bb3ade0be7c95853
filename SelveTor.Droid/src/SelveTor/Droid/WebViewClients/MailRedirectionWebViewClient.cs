/*
 * Web view client for mail redirection pages. Links whose URL starts with either redirection
 * prefix load inside the web view, and every other link opens in the external browser. The loading
 * dialog is hidden each time a page finishes.
 */
using Android.App;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using Library.SelveTor.Portable.SharedResources;
using System;

namespace SelveTor.Droid.WebViewClients
{
    internal class MailRedirectionWebViewClient : MosaicWebViewBaseClient
    {
        public MailRedirectionWebViewClient(Activity activity, LoadingDialog loadingDialog)
            : base(activity, loadingDialog)
        {
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // A null request, a null URL or a blank URL falls through to false, so the web view
            // loads it itself.
            if (request != null)
            {
                if (!string.IsNullOrWhiteSpace(request.Url?.ToString()))
                {
                    // The prefix checks ignore case, so the URL handed to the browser keeps its
                    // path and query as given.
                    var urlToTest = request.Url.ToString();
                    // A URL must match neither prefix to leave the app. Matching either one keeps
                    // it in the view.
                    if (!urlToTest.StartsWith(UrlStringResource.selvetor_redirection, StringComparison.OrdinalIgnoreCase) &&
                        !urlToTest.StartsWith(UrlStringResource.selvetor_personal_redirection, StringComparison.OrdinalIgnoreCase))
                    {
                        OpenLinkInExternalBrowser(urlToTest);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
