/*
 * Handles link taps in static web pages. The hosted terms of use and privacy notice URLs open
 * their in-app activities with a slide animation, forwarding the footer type given to the
 * constructor. Every other URL goes to LinkHelper.BrowserOpenAsync in external mode, and the
 * returned flag decides whether a tooltip dialog appears. Returning true tells the WebView not to
 * load the URL itself.
 */
using Android.App;
using Android.Webkit;
using SelveTor.Droid.Base;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.SharedResources;
using Microsoft.Maui.ApplicationModel;
using System;
using ApiUrls = Library.SelveTor.Portable.Network.ApiUrls;

namespace SelveTor.Droid.WebViewClients
{
    internal class StaticFileWebViewClient : MosaicWebViewBaseClient
    {
        private FooterViewType FooterType { get; set; }

        public StaticFileWebViewClient(Activity activity, FooterViewType footerType, LoadingDialog loadingDialog) : base(activity, loadingDialog, null)
        {
            FooterType = footerType;
        }

        public override bool ShouldOverrideUrlLoading(WebView? view, IWebResourceRequest? request)
        {
            // A missing or blank URL returns false, so the WebView handles it normally.
            if (string.IsNullOrWhiteSpace(request?.Url?.ToString()))
                return false;

            // Matching is an exact, case-insensitive comparison of the whole URL. A variant with a
            // query string or trailing slash does not match and falls through to the browser call.
            if (request.Url.ToString().Equals(ApiUrls.RmHostedTermsOfUseUrl.Get(), StringComparison.OrdinalIgnoreCase))
            {
                TransitionHelper.StartActivity<TermsOfUseActivity>(Activity, FooterType, TransitionAnimationType.SlideUpDown);
                return true;
            }

            if (request.Url.ToString().Equals(ApiUrls.RmHostedPrivacyNoticeUrl.Get(), StringComparison.OrdinalIgnoreCase))
            {
                TransitionHelper.StartActivity<PrivacyNoticeActivity>(Activity, FooterType, TransitionAnimationType.SlideUpDown);
                return true;
            }

            // When BrowserOpenAsync returns true, a tooltip dialog is shown whose OK button closes
            // the activity, and false lets the WebView load the URL as well.
            if (LinkHelper.BrowserOpenAsync(request.Url.ToString(), BrowserLaunchMode.External))
            {
                var dialog = new TooltipDialog(Activity, stringFormatted: StringResource.please_make_sure_your_device_has_);
                dialog.AddPositiveButton(Activity, StringResource.ok, BackPressed);
                dialog.Show();
                return false;
            }

            // Reached when BrowserOpenAsync returns false; the WebView does not load the URL.
            return true;
        }

        /// <summary>
        /// OK handler for the tooltip dialog; it finishes the host activity with no transition
        /// animation.
        /// </summary>
        private void BackPressed()
        {
            TransitionHelper.Finish(Activity, TransitionAnimationType.None);
        }
    }
}
