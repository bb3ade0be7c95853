/*
 * When a page finishes, hides the loading dialog, gives the web view focus and runs the current
 * competition's focus-name-field script. This object is the script's callback, and it ignores the
 * result.
 */
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using System;
using Activity = Android.App.Activity;
using Library.SelveTor.Portable.Utils;
using Java.Lang;

namespace SelveTor.Droid.WebViewClients
{
    public class ServicesNearYouGoldenPinWebViewClient : MosaicWebViewBaseClient, IValueCallback
    {
        public ServicesNearYouGoldenPinWebViewClient(Activity activity, LoadingDialog loadingDialog)
            : base(activity, loadingDialog)
        {

        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();

            if (view != null)
            {
                view.RequestFocus();
                // The script text comes from ServicesNearYouCompetitionManager, so the field it
                // targets follows the current competition, not this class.
                view.EvaluateJavascript(ServicesNearYouCompetitionManager.CurrentCompetitionFocusNameFieldJavascript, this);
            }
        }

        /// <summary>
        /// Receives the focus script's result; nothing is done with it.
        /// </summary>
        public void OnReceiveValue(Java.Lang.Object? value)
        {
        }
    }
}
