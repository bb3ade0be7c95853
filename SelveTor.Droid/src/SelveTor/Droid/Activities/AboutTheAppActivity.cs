/*
 * Builds a portrait-only screen with a toolbar, a footer and a WebView that loads a bundled HTML
 * page, passing the installed app's version label to the page's web view client.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using SelveTor.Droid.Base;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Android.Views;

namespace SelveTor.Droid.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    class AboutTheAppActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender { get => TorvarelViewType.More_AboutTheApp; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before SetUpWebView, since FindViewById searches this content
            // view and would return null without it.
            SetContentView(Resource.Layout.about_the_app);

            new CustomToolbar(this, StringResource.about_the_app, null);
            footer = new Footer(this, thisViewType, null);

            SetUpWebView();
        }
        private void SetUpWebView()
        {
            // Android 13 and later use the PackageInfoFlags overload and older versions the
            // integer one; a null PackageManager leaves only the prefix, because concatenating
            // null adds nothing.
            var versionNumber = StringResource.version_collon_space + (VersionHelper.CheckSystemVersion(BuildVersionCodes.Tiramisu) ?
                PackageManager?.GetPackageInfo(PackageName, PackageManager.PackageInfoFlags.Of(0)).VersionName : PackageManager?.GetPackageInfo(PackageName, 0).VersionName);
            var aboutAppfileName = StringResource.about_app_file_name;
            var webView = FindViewById<WebView>(Resource.Id.aboutTheAppWebView);

            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new MosaicWebViewClient(this, null, versionNumber));
            // The page address is the asset folder location followed directly by the file name.
            webView.LoadUrl(FileLocation.GetAssestsHtmlFileLocation() + aboutAppfileName);
        }
    }
}
