using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.JourneyPennyBlack
{
    /// <summary>
    /// The shop's barcoded stamps page, or the Sunday upgrade page of the stamp scanned last, in
    /// a web view. The caller names the page with KeyWebViewClientType; links that leave the shop
    /// open in the browser. A video's address in KeyVideoUrl plays that video instead.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PB5WebviewActivity : PBBaseActivity
    {
        public static string KeyWebViewClientType = "key_webview_client_type";
        public static string KeyVideoUrl = "key_video_url";

        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_pb_5_webview);

            Enum.TryParse(Intent.GetStringExtra(KeyWebViewClientType), out PennyBlackWebViewClientType clientType);

            new CustomToolbar(this, StringResource.add_a_video_to_your_);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.webview);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new PennyBlackWebViewClient(this, loadingDialog, clientType));

            ShowLoadingDialog();
            webView.LoadUrl(Intent.GetStringExtra(KeyVideoUrl) ?? (clientType == PennyBlackWebViewClientType.StampUpgrade ? PennyBlackUrl.GetSundayUpgradeUrl(barcodeParser) : PennyBlackUrl.GetSelveTorShopUrl()));
        }
    }
}
