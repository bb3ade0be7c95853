/*
 * Web view client for terms and conditions that shows the loading dialog as each page starts and
 * hides it when the page finishes. The base class handles each event first, and the dialog calls
 * are skipped when there is no dialog.
 */
using Android.App;
using Android.Graphics;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.WebViewClients
{
    internal class TermsAndConditionsWebViewClient : MosaicWebViewBaseClient
    {
        public TermsAndConditionsWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity, loadingDialog, null)
        {
        }

        public override void OnPageStarted(WebView? view, string? url, Bitmap? favicon)
        {
            base.OnPageStarted(view, url, favicon);
            LoadingDialog?.Show();
        }

        public override void OnPageFinished(WebView? view, string? url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
        }
    }
}
