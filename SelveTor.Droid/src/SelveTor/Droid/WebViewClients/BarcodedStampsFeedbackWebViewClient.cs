/*
 * Adds nothing to the shared base client. Its constructor forwards the activity, the optional
 * loading dialog and the optional text to append unchanged.
 */
using Android.App;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;

namespace SelveTor.Droid.WebViewClients
{
    public class BarcodedStampsFeedbackWebViewClient : MosaicWebViewBaseClient
    {
        public BarcodedStampsFeedbackWebViewClient(Activity activity, LoadingDialog loadingDialog = null, string textToAppend = null)
            : base(activity, loadingDialog, textToAppend)
        {

        }
    }
}
