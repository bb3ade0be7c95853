/*
 * Keeps navigation inside the web view when the URL starts with the app's own site, its test site
 * or one of two payment-related prefixes. Any other URL is opened in the external browser instead.
 */
using Android.App;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using Library.SelveTor.Portable.SharedResources;
using System;

namespace SelveTor.Droid.WebViewClients
{
    internal class PayAFeeWebViewClient : MosaicWebViewBaseClient
    {
        public PayAFeeWebViewClient(Activity activity, LoadingDialog loadingDialog = null, string textToAppend = null)
            : base(activity, loadingDialog, textToAppend)
        {
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // A null request, null URL or blank URL falls through to false, so the web view
            // handles it normally.
            if (request != null && request.Url != null)
            {
                // The prefix checks ignore case, so the browser receives the URL as given.
                var urlToTest = request.Url.ToString();
                // A URL must miss all four prefixes to be sent out. Matching any one of them, in
                // any letter case, keeps it in the web view.
                if (!string.IsNullOrWhiteSpace(urlToTest) &&
                    !urlToTest.StartsWith(value: UrlStringResource.selvetor, StringComparison.OrdinalIgnoreCase) &&
                    !urlToTest.StartsWith(value: UrlStringResource.selvetor_test, StringComparison.OrdinalIgnoreCase) &&
                    !urlToTest.StartsWith(value: UrlStringResource.pay_pal, StringComparison.OrdinalIgnoreCase) &&
                    !urlToTest.StartsWith(value: UrlStringResource.payments_world_pay, StringComparison.OrdinalIgnoreCase))
                {
                    OpenLinkInExternalBrowser(urlToTest);
                    return true;
                }
            }
            return false;
        }
    }
}
