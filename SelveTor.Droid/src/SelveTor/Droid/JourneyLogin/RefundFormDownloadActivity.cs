using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;

namespace SelveTor.Droid.JourneyLogin
{
    /// <summary>
    /// The refund claim form, to download and send in.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RefundFormDownloadActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_refund_form_download);

            new CustomToolbar(this, StringResource.refund_form_download);
            footer = new Footer(this, thisViewType);

            // JavaScript and DOM storage are turned on for the form page; the loading dialog is
            // shown before the load and passed to the web view client.
            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new GenericLinkWebViewClient(this, loadingDialog));
            ShowLoadingDialog();
            webView.LoadUrl(UrlStringResource.refund_form_download);
        }
    }
}
