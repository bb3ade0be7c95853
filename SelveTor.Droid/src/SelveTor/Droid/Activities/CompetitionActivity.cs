using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.AppUpdate;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The competition running now, whose address comes from the hosted app configuration.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class CompetitionActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_competition);

            new CustomToolbar(this, string.Empty);
            // The footer is stored in the base field and marked with this screen's view type.
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            // The competition client gets the loading dialog, which is shown just before the load.
            webView.SetWebViewClient(new CompetitionWebViewClient(this, loadingDialog));
            ShowLoadingDialog();
            // The address is read from the config singleton each time the screen opens, so a
            // config loaded since then is used.
            webView.LoadUrl(RmHostedAppConfigManager.Instance?.RmHostedAppConfig?.Theme?.Competition?.Url);
        }
    }
}
