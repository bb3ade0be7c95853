using Android.App;
using Android.Content.PM;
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
    /// Books a parcel collection on the web collection journey; the camera may scan item barcodes when
    /// the device has one.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ConsumerCollectionsHybridActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_consumer_collections_hybrid);

            // Callers may pass a title and ask for the basket icon; without them the toolbar shows
            // the collection booking title and no basket.
            new CustomToolbar(this, Intent.GetStringExtra("tv_title") ?? StringResource.book_a_collection, isbasket: Intent.GetBooleanExtra("set_basket_icon", false));
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new MosaicWebViewClient(this, loadingDialog));
            // Unlike the other web screens here, this one also sets a chrome client, which is
            // given the activity.
            webView.SetWebChromeClient(new ConsumerCollectionsWebChromeClient(this));
            ShowLoadingDialog();
            // FeatureCameraAny is true for a front or back camera; the answer goes into the
            // address so the journey knows whether it can offer barcode scanning.
            webView.LoadUrl(HybridJourneysUrl.BookCollectionUrl(PackageManager.HasSystemFeature(PackageManager.FeatureCameraAny)));
        }
    }
}
