using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Portable.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.WebViewClients;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// The terms of use; a link to the privacy notice opens that screen, other links the browser.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TermsOfUseActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TermsOfUse;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_terms_of_use);

            new CustomToolbar(this, StringResource.terms_of_use);
            footer = new Footer(this, thisViewType);

            var webView = FindViewById<WebView>(Resource.Id.web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(new StaticFileWebViewClient(this, thisViewType, loadingDialog));
            ShowLoadingDialog();

            // The page as the cache keeps it (fetched at most once a day), shown at its own address
            // so that its links route as the hosted page's.
            var page = await MonkeyCacheRmHostedHtmlResource.GetTermsOfUse(HttpClientHelper.Instance);
            if (page == null)
            {
                HideLoadingDialog();
                AlertHelper.ShowOkDialog(this, null, StringResource.sorry_there_was_a_problem_, Finish, false);
                return;
            }
            webView.LoadDataWithBaseURL(RmHostedTermsOfUseUrl.Get(), page.Html, "text/html", "UTF-8", null);
        }
    }
}
