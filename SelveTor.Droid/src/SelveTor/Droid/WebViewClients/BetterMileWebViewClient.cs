/*
 * Thin web view client: construction hands the activity, optional loading dialog and optional
 * appended text to the base class, which does all the work.
 */
using Android.App;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.WebViewClients
{
    public class BetterMileWebViewClient : MosaicWebViewBaseClient
    {
        public BetterMileWebViewClient(Activity activity, LoadingDialog loadingDialog = null, string textToAppend = null)
            : base(activity, loadingDialog, textToAppend)
        {
        }
    }
}
