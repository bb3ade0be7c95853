using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Tracks an item being returned to its sender.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ReturnAnItemActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_return_an_item);

            // This title is fixed; unlike the other hybrid screens, no "tv_title" extra is read.
            new CustomToolbar(this, StringResource.return_an_item);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new ReturnAnItemWebViewClient(this, loadingDialog));
            // The dialog is shown before the load starts; the web view client holds the same
            // loadingDialog.
            ShowLoadingDialog();
            // The page is a fixed string resource, not a URL built per call.
            webView.LoadUrl(UrlStringResource.track_my_return);
        }
    }
}
