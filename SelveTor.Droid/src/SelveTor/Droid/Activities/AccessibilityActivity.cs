using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The accessibility statement; its links stay inside the screen.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AccessibilityActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Accessibility;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_accessibility);

            new CustomToolbar(this, StringResource.accessibility);
            // The footer goes into the base class field, marked with this screen's view type.
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            // Script and DOM storage are both on for the hosted statement page.
            webView.Settings.DomStorageEnabled = true;
            // Pages load through this client, which keeps links inside the screen and gets the
            // loading dialog.
            webView.SetWebViewClient(new AccessibilityWebViewClient(this, loadingDialog));
            // The dialog is shown before the load starts, so it covers the whole first page load.
            ShowLoadingDialog();
            webView.LoadUrl(AccessibilityStatementUrl.GetAccessibilityStatementUrlUrl());
        }
    }
}
