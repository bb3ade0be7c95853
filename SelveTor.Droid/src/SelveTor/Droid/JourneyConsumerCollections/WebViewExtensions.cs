using Android.Webkit;
using SelveTor.Droid.Base;

namespace SelveTor.Droid.Extensions
{
    public static class WebViewExtensions
    {
        /// <summary>
        /// Gives the page intervalMs to load, then takes down the screen's loading indicator if
        /// the page has not reported itself loaded by then, so the indicator never stays over a
        /// page that shows.
        /// </summary>
        public static async Task PollForLoadingIndicator(this WebView webView, int intervalMs)
        {
            await Task.Delay(intervalMs);

            (webView?.Context as BaseActivity)?.HideLoadingDialog();
        }
    }
}
