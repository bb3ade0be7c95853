using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The survey about tracking an item.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TrackingSurveyActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackingSurvey;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_tracking_survey);

            // This screen's toolbar always has an empty title.
            new CustomToolbar(this, string.Empty);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new TrackingSurveyWebViewClient(this, loadingDialog));
            // The dialog is shown before the load starts; the web view client holds the same
            // loadingDialog.
            ShowLoadingDialog();
            // The page is a fixed string resource, not a URL built per call.
            webView.LoadUrl(UrlStringResource.tracking_survey);
        }
    }
}
