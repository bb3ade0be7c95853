using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// A screen showing one web page under a toolbar titled with the "tv_title" extra. The caller
    /// may pick the footer with "footer_type_id" and, with "web_navigate_away_jpurney_type", the
    /// journey whose leave warning the footer asks first.
    /// </summary>
    public abstract class WebViewBaseActivity : BaseActivity
    {
        protected WebView webView;

        /// <summary>
        /// The address of the page to show.
        /// </summary>
        protected abstract string SetWebViewUrl();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_web_view_base);

            new CustomToolbar(this, Intent.GetStringExtra("tv_title") ?? string.Empty);

            var footerViewType = Intent.HasExtra("footer_type_id") ? (FooterViewType)Intent.GetIntExtra("footer_type_id", 0) : thisViewType;
            var navigateAwayWarning = Intent.HasExtra("web_navigate_away_jpurney_type")
                ? NavigateAwayManager.Instance.GetFooterNavigateAwayWarning((JourneyType)Intent.GetIntExtra("web_navigate_away_jpurney_type", 0))
                : null;
            footer = new Footer(this, footerViewType, navigateAwayWarning);

            webView = FindViewById<WebView>(Resource.Id.web_view_base);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new MosaicWebViewClient(this, loadingDialog));

            loadingDialog.Show();
            webView.LoadUrl(SetWebViewUrl());
        }
    }
}
