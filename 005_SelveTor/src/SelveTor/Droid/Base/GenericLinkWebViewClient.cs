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
                // The whole URL is lowercased, which also changes case-sensitive paths and query
                // values.
                LinkHelper.OpenUrl(_activity, request.Url.ToString().ToLower().Replace("http:", "https:"));
            }
            else
            {
                LinkHelper.OpenUrl(_activity, request.Url.ToString().ToLower());
            }
            // Always true, so the WebView never loads a clicked link itself.
            return true;
        }
    }

}
