/*
 * Keeps pages whose URL mentions "thank-you" inside the WebView and passes any other navigation to
 * LinkHelper.OpenUrl, while hiding the loading dialog once a page has finished loading.
 */
using Android.App;
using Android.Webkit;
using Microsoft.Maui.Authentication;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;
using System;
using System.Linq;

namespace SelveTor.Droid.Base
{
    internal class CompetitionWebViewClient : WebViewBaseClient
    {
        private readonly Activity _activity;
        protected readonly LoadingDialog _loadingDialog;

        public CompetitionWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity)
        {
            _activity = activity;
            _loadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _loadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var requestUrl = request?.Url?.ToString();

            if (!string.IsNullOrWhiteSpace(requestUrl) && requestUrl.Contains("thank-you", StringComparison.OrdinalIgnoreCase))
            {
                return false; // Allow thank-you page to load inside WebView
            }
            // Also reached when the request has no URL, so requestUrl can be null here; returning
            // true stops the WebView from loading the request itself.
            LinkHelper.OpenUrl(_activity!, requestUrl);
            return true;
        }

    }
}
