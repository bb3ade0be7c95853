/*
 * Opens web links: GetBrowserIntent and BrowserOpenAsync both strip an external https prefix
 * through BaseUrl and, for urls BaseUrl.IsSelveTorUrl accepts, add consent category ids before
 * passing the url on. GetBrowserIntent wraps the result in an ACTION_VIEW intent, and
 * BrowserOpenAsync hands it to the MAUI Browser. AppendUrlParameters is a separate step that adds
 * cookie consent to a url the caller supplies.
 */
using Android.Content;
using Android.Net;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Torvarel;
using Microsoft.Maui.ApplicationModel;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.HelperGeneral
{
    class LinkHelper
    {
        public static void OpenUrl(Activity activity, string url)
        {
            // Goes through GetBrowserIntent, so the same prefix stripping and consent ids apply;
            // Android throws ActivityNotFoundException if no app handles the intent.
            activity.StartActivity(GetBrowserIntent(url));
        }

        public static bool BrowserOpenAsync(string url, BrowserLaunchMode browserLaunchMode)
        {
            // A null url returns false before any rewriting.
            if (url == null)
            {
                return false;
            }
            url = BaseUrl.RemoveExternalHttpsPrefix(url);
            if (BaseUrl.IsSelveTorUrl(url))
            {
                url = TorvarelConsentHelper.AppendConsentCategoryIdsToUrl(url);
            }
            try
            {
                Browser.OpenAsync(url, browserLaunchMode);
            }
            catch (Exception e)
            {
                // The exception is matched by its text, ignoring case; any other exception is
                // swallowed and the method falls through to return false.
                if (e.ToString()
                     .Contains("FeatureNotSupported", StringComparison.OrdinalIgnoreCase))
                {
                    // Bad android sdk level
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the user's email-consent answer and the analytics visitor id to the url, for pages
        /// (surveys, outside sites) that read them. The url must be absolute.
        /// </summary>
        public static string AppendUrlParameters(string url)
        {
            return TorvarelConsentHelper.AppendCookieConsentToUrl(url);
        }

        public static Intent GetBrowserIntent(string url)
        {
            url = BaseUrl.RemoveExternalHttpsPrefix(url);
            if (BaseUrl.IsSelveTorUrl(url))
            {
                url = TorvarelConsentHelper.AppendConsentCategoryIdsToUrl(url);
            }

            // The rewritten url is parsed as is, so it must already be a valid absolute uri
            // string.
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            return intent;
        }
    }
}
