using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Sends an item on the web send journey; the caller may choose the footer (extra
    /// "footer_type_id").
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SendItemHybridActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.SendAnItem;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_item_hybrid);

            // The basket icon shows only when "set_basket_icon" is true, and it defaults to false.
            new CustomToolbar(this, Intent.GetStringExtra("tv_title") ?? StringResource.send_an_item, isbasket: Intent.GetBooleanExtra("set_basket_icon", false));
            // With no "footer_type_id" extra the footer follows this screen's own view type; with
            // one, its int is cast to FooterViewType as it stands.
            footer = new Footer(this, Intent.HasExtra("footer_type_id") ? (FooterViewType)Intent.GetIntExtra("footer_type_id", 0) : thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new SendItemWebViewClient(this, loadingDialog));
            ShowLoadingDialog();
            // The send URL is built with whether the device has any camera, facing either way.
            webView.LoadUrl(HybridJourneysUrl.SendItemUrl(PackageManager.HasSystemFeature(PackageManager.FeatureCameraAny)));
        }
    }
}
