/*
 * Keeps navigation to the app's own redirection URLs inside the WebView. Any other link opens a
 * dialog that asks before handing it to an external browser. Finishing a page hides the loading
 * dialog, if one was given.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Base
{
    internal class MailRedirectionWebViewClient : WebViewBaseClient
    {
        public MailRedirectionWebViewClient(Activity activity, LoadingDialog loadingDialog) : base(activity)
        {
            this.activity = activity;
            this.loadingDialog = loadingDialog;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            loadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (request != null && request.Url != null)
            {
                // The URL is lowercased before the prefix checks, so it matches only if the
                // resource prefixes are lowercase. The lowercased URL is also what the browser
                // receives.
                string url = request.Url.ToString().ToLower();
                if (!string.IsNullOrWhiteSpace(url) && !url.StartsWith(UrlStringResource.selvetor_redirection) && !url.StartsWith(UrlStringResource.selvetor_personal_redirection))
                {
                    TooltipDialog leaveSelveTor = new TooltipDialog(activity, StringResource.leave_the_selvetor_app, StringResource.this_link_takes_you_out_);
                    // Continuing builds a browser intent for the URL and starts it from the
                    // activity. Cancelling does nothing, so the user stays on the current page.
                    leaveSelveTor.AddPositiveButton(activity, StringResource.continue_, () =>
                    {
                        Intent intent = LinkHelper.GetBrowserIntent(url);
                        activity.StartActivity(intent);
                    });
                    leaveSelveTor.AddNegativeButton(activity, StringResource.cancel, () => { });
                    leaveSelveTor.Show();
                    // Returning true cancels the WebView's own load before the user answers,
                    // whichever button they later press.
                    return true;
                }
            }
            // False lets the WebView load the URL itself. That includes a null request or URL and
            // the two redirection prefixes.
            return false;
        }
        protected readonly LoadingDialog loadingDialog;
        protected readonly Activity activity;
    }
}
