/*
 * Routes every link the WebView tries to follow to LinkHelper.OpenUrl instead of loading it in
 * place, upgrading http links to https, and hides the loading dialog when a page finishes.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;

namespace SelveTor.Droid.Base
{
    internal class GenericLinkWebViewClient : WebViewBaseClient
    {
        private LoadingDialog _loadingDialog;

        public GenericLinkWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity)
        {
            _loadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _loadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (request.Url.ToString().StartsWith("http://"))
            {
                // The URL keeps its original case, so case-sensitive paths and query values are preserved.
                LinkHelper.OpenUrl(_activity, "https://" + request.Url.ToString().Substring("http://".Length));
            }
            else
            {
                LinkHelper.OpenUrl(_activity, request.Url.ToString());
            }
            // Returning true for every request keeps the WebView itself from navigating.
            return true;
        }
    }

}
