using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.JourneyPayAFee
{
    /// <summary>
    /// Pays a fee owed on an item on the web pay-a-fee journey.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PayAFeeHybridActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_pay_a_fee_hybrid);

            // A "tv_title" extra replaces the default toolbar title.
            new CustomToolbar(this, Intent.GetStringExtra("tv_title") ?? StringResource.pay_a_fee);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            // The web journey runs with JavaScript and DOM storage on.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new PayAFeeWebViewClient(this, loadingDialog));
            // The loading dialog shows before the page starts loading; the dialog is also handed
            // to the web view client.
            ShowLoadingDialog();
            webView.LoadUrl(PayFeeUrl.GetUrl());
        }
    }
}
