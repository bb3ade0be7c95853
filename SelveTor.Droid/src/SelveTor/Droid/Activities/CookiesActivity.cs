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
    /// The cookie policy, opened from the consent dialog; links to the terms and the privacy notice
    /// open their own screens.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class CookiesActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_cookies);

            // The toolbar uses the privacy notice title.
            new CustomToolbar(this, StringResource.privacy_notice);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            // This client also takes the view type, so the terms and privacy links can open their
            // own screens from here.
            webView.SetWebViewClient(new StaticFileWebViewClient(this, thisViewType, loadingDialog));
            ShowLoadingDialog();
            // The load starts after the dialog is shown, so the dialog covers the first page.
            webView.LoadUrl(PrivacyPolicyUrl.GetPrivacyPolicyUrl());
        }
    }
}
