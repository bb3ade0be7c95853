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
    /// The survey asking what the user thinks of the app.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AppFeedbackSurveyActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.More_LeaveFeedback;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_app_feedback_survey);

            // The toolbar title is empty; only the survey page shows a heading.
            new CustomToolbar(this, string.Empty);
            // The footer is stored in the base field and marked with this screen's view type.
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            // The survey's own client gets the loading dialog, which is shown just before the
            // load.
            webView.SetWebViewClient(new AppFeedbackSurveyWebViewClient(this, loadingDialog));
            ShowLoadingDialog();
            // The address is a fixed string resource, not built from settings.
            webView.LoadUrl(UrlStringResource.app_feedback);
        }
    }
}
