/*
 * WebView client that hides the loading dialog when a page finishes, then gives the WebView focus
 * and runs the current competition's name-field script in the page.
 */
using Android.App;
using Android.Webkit;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.Base
{
    public class ServicesNearYouGoldenPinWebViewClient : WebViewBaseClient, IValueCallback
    {
        protected readonly LoadingDialog LoadingDialog;

        public ServicesNearYouGoldenPinWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity)
        {
            LoadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            LoadingDialog?.Hide();

            // Focus is requested before the script runs, so the focus the script sets inside the
            // page can take effect.
            view.RequestFocus();

            // This client is passed as the IValueCallback that receives the script's result.
            view.EvaluateJavascript(ServicesNearYouCompetitionManager.CurrentCompetitionFocusNameFieldJavascript, this);
        }

        public void OnReceiveValue(Java.Lang.Object value)
        {

        }
    }
}
