/*
 * Web view client for tracking surveys that passes the activity, optional loading dialog and
 * optional text to append straight to the base client.
 */
using Android.App;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.WebViewClients
{
    public class TrackingSurveyWebViewClient : MosaicWebViewBaseClient
    {
        public TrackingSurveyWebViewClient(Activity activity, LoadingDialog? loadingDialog = null, string? textToAppend = null) : base(activity, loadingDialog, textToAppend)
        {
        }
    }
}
