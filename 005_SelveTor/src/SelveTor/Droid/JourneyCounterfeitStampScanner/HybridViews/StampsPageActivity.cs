using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;

namespace SelveTor.Droid.JourneyCounterfeitStampScanner.HybridViews
{
    /// <summary>
    /// The stamps: special stamps, where to buy them and how their barcodes bring them to life.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class StampsPageActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_stamps_page);

            new CustomToolbar(this, StringResource.ar_special_stamps);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new GenericLinkWebViewClient(this, loadingDialog));
            ShowLoadingDialog();
            webView.LoadUrl(UrlStringResource.ar_special_stamps);
        }
    }
}
