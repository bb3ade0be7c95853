/*
 * Web view client that keeps every link inside the web view: ShouldOverrideUrlLoading always
 * returns false and does not call the base class.
 */
using Android.App;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.WebViewClients
{
    public class ReturnAnItemWebViewClient : MosaicWebViewBaseClient
    {
        public ReturnAnItemWebViewClient(Activity activity, LoadingDialog loadingDialog = null, string textToAppend = null)
            : base(activity, loadingDialog, textToAppend)
        {

        }
        /// <summary>
        /// Returning false without calling the base means no link is ever sent to the external
        /// browser from this screen.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return false;
        }
    }
}
