using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;

namespace SelveTor.Droid.JourneyServicesNearYou
{
    /// <summary>
    /// The current map competition's entry page, opened from its pin in the services near you
    /// list; the client puts the focus on the name field once the page has loaded.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ServicesNearYouGoldenPinWebviewActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_services_near_you_golden_pin_webview);

            new CustomToolbar(this, ServicesNearYouCompetitionManager.CurrentCompetitionText);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.webview);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new WebViewClients.ServicesNearYouGoldenPinWebViewClient(this, loadingDialog));

            ShowLoadingDialog();
            webView.LoadUrl(ServicesNearYouCompetitionManager.CurrentCompetitionUrl);
        }
    }
}
