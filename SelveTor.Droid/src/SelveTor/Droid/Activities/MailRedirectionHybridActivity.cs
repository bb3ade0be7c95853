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
    /// Redirects the user's mail on the web redirection journey.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MailRedirectionHybridActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_mail_redirection_hybrid);

            // The title comes from the "tv_title" extra when the caller sets one, else the default
            // mail redirection title.
            new CustomToolbar(this, Intent.GetStringExtra("tv_title") ?? StringResource.redirect_your_mail);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            // Both settings are made before the first LoadUrl, so the first page already has them.
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new MailRedirectionWebViewClient(this, loadingDialog));
            // The dialog is shown before the load starts, and the same loadingDialog was handed to
            // the web view client above.
            ShowLoadingDialog();
            webView.LoadUrl(HybridJourneysUrl.RedirectionMailUrl());
        }
    }
}
