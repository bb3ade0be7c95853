using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The privacy notice; a link to the terms of use opens that screen, other links the browser.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class PrivacyNoticeActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_privacy_notice);

            new CustomToolbar(this, StringResource.privacy_notice);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new StaticFileWebViewClient(this, thisViewType, loadingDialog));
            ShowLoadingDialog();
            webView.LoadUrl(RmHostedPrivacyNoticeUrl.Get());
        }
    }
}
