using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebChromeClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Shows a booked collection (extra "collection_id") on the web collection journey.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ViewCollectionsHybridActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_view_collections_hybrid);

            // This title is fixed; no "tv_title" extra is read.
            new CustomToolbar(this, StringResource.view_your_collections);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new MosaicWebViewClient(this, loadingDialog));
            // Shares the web view and chrome client pair with the transaction history screen.
            webView.SetWebChromeClient(new ConsumerCollectionsWebChromeClient(this));
            ShowLoadingDialog();
            // GetStringExtra gives null when "collection_id" is missing, and that value is passed
            // on as is.
            webView.LoadUrl(HybridJourneysUrl.CollectionHistoryUrl(Intent.GetStringExtra("collection_id")));
        }
    }
}
