/*
 * WebView client for bundled HTML pages. A link to the local terms-of-use asset opens the native
 * terms screen. Any other link goes through LinkHelper.BrowserOpenAsync with an external browser,
 * and the helper's boolean result decides whether a notice dialog is shown and whether the WebView
 * loads the URL.
 */
using Android.App;
using Android.Content;
using Android.Webkit;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Microsoft.Maui.ApplicationModel;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Base
{
    internal class StaticFileWebViewClient : WebViewBaseClient
    {
        public Activity InheritedActivity { get; set; }

        public FooterViewType FooterType { get; set; }

        /// <summary>
        /// Calls the parameterless base constructor, so the base's hostActivity stays null and the
        /// base SSL handler returns before it shows any dialog.
        /// </summary>
        public StaticFileWebViewClient(Activity inheritedActivity, FooterViewType footerType)
        {
            InheritedActivity = inheritedActivity;

            FooterType = footerType;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Exact string match only; the same file with a query or fragment falls through to the
            // browser branch.
            if (request.Url.ToString() == "file:///android_asset/html/terms_of_use.html")
            {
                TransitionHelper.StartActivity<TermsOfUseActivity>(InheritedActivity, FooterType, TransitionAnimationType.SlideUpDown);
                // True stops the WebView from loading the asset, because the native activity shows
                // it instead.
                return true;
            }

            // When the helper returns true, a dialog is shown and false lets the WebView load the
            // URL; when it returns false, true cancels the load.
            if (LinkHelper.BrowserOpenAsync(request.Url.ToString(), BrowserLaunchMode.External))
            {
                TooltipDialog tooltipDialog = new(InheritedActivity, null, StringResource.please_make_sure_your_device_has_, null, null, false, false);

                // OK finishes the host activity with no animation.
                tooltipDialog.AddPositiveButton(InheritedActivity, StringResource.ok, BackPressed);

                tooltipDialog.Show();

                return false;
            }

            return true;
        }

        public void BackPressed()
        {
            TransitionHelper.Finish(InheritedActivity, TransitionAnimationType.None);
        }
    }
}
