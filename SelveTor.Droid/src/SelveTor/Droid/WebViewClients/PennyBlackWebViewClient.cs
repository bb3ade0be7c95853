/*
 * Web view client for the shop and stamp-upgrade journeys. Its link handling depends on the type
 * given at construction. Construction clears all cookies but keeps the shop URL's consent cookies:
 * it reads them first and sets them again after the clear. ShouldOverrideUrlLoading passes each
 * URL to HandleUrl, which either opens the link in the external browser and returns true, or
 * returns false so the web view loads it. The client also serves as the callback for
 * RemoveAllCookies, and ignores the value it receives.
 */
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.JourneyPennyBlack;
using Android.Webkit;
using Android.Graphics;
using Java.Lang;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Java.Interop;

namespace SelveTor.Droid.WebViewClients
{
    internal class PennyBlackWebViewClient : MosaicWebViewBaseClient, IValueCallback
    {
        /// <summary>
        /// Fixed at construction; it selects which branch of HandleUrl applies to every link.
        /// </summary>
        private readonly PennyBlackWebViewClientType _pennyBlackWebViewClientType;

        public PennyBlackWebViewClient(PB5WebviewActivity activity, LoadingDialog loadingDialog, PennyBlackWebViewClientType pennyBlackWebViewClientType) : base(activity, loadingDialog)
        {
            _pennyBlackWebViewClientType = pennyBlackWebViewClientType;

            // Fix for the blank webview issue
            var cookieManager = CookieManager.Instance;
            if (cookieManager.HasCookies)
            {
                // This stays null when the shop URL has no cookies, or has a single cookie with no
                // ';'. In that case nothing is restored after the clear.
                List<string>? gidCookies = null;
                string url = PennyBlackUrl.GetSelveTorShopUrl();
                var cookies = cookieManager.GetCookie(url);
                if (!string.IsNullOrWhiteSpace(cookies) && cookies.Contains(";", StringComparison.OrdinalIgnoreCase))
                {
                    // Example: "a=1; consent_x=2; b=3" splits into three parts and keeps "
                    // consent_x=2", with its leading space, which is later passed to SetCookie as
                    // is.
                    gidCookies = cookies.Split(";")?.Where(x => x.Contains("consent", StringComparison.OrdinalIgnoreCase))?.ToList();
                }
                // Removal is asynchronous, with this object as the callback. The consent cookies
                // are set again right after the call, without waiting for that callback.
                cookieManager.RemoveAllCookies(this);
                if (gidCookies != null && gidCookies.Any())
                {
                    foreach (var cookie in gidCookies)
                    {
                        cookieManager.SetCookie(url, cookie);
                    }
                }
            }
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            LoadingDialog?.Hide();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            if (request == null || request.Url == null)
                return false;

            return HandleUrl(request.Url.ToString());
        }

        private bool HandleUrl(string url)
        {
            // Any type other than the two handled cases reaches the final return false, so the web
            // view loads every URL itself.
            switch (_pennyBlackWebViewClientType)
            {
                case PennyBlackWebViewClientType.StampUpgrade:
                    // Trailing slashes are trimmed before the case-insensitive comparison, so each
                    // of the two fixed addresses matches with or without one.
                    if (url.TrimEnd('/').Equals(value: "https://www.postal-service.example/stampupgrade", StringComparison.OrdinalIgnoreCase) ||
                        url.TrimEnd('/').Equals(value: "https://www.postal-service.example/penny-black", StringComparison.OrdinalIgnoreCase))
                    {
                        OpenLinkInExternalBrowser(url);
                        return true;
                    }
                    break;
                case PennyBlackWebViewClientType.SelveTorShop:
                    if (url.StartsWith(StringResource.external_prefix, StringComparison.OrdinalIgnoreCase))
                    {
                        OpenLinkInExternalBrowser(
                            "https://" + url.Substring(StringResource.external_prefix.Length));
                        return true;
                    }
                    else if (
                        !url.StartsWith(value: "https://shop", StringComparison.OrdinalIgnoreCase) &&
                        !url.StartsWith(value: "https://payment", StringComparison.OrdinalIgnoreCase) &&
                        !url.StartsWith(value: "https://paypal", StringComparison.OrdinalIgnoreCase) &&
                        !url.StartsWith(value: "https://YOUR_EVERGAGE_ACCOUNT.eu-3", StringComparison.OrdinalIgnoreCase) &&
                        url.IndexOf("torvarel", StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        // This is reached only when the URL starts with none of the four listed
                        // prefixes and contains "torvarel" nowhere, in any case. Such links leave
                        // the web view.
                        OpenLinkInExternalBrowser(url);
                        return true;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Callback for RemoveAllCookies; the value is not used.
        /// </summary>
        public void OnReceiveValue(Java.Lang.Object? value)
        {
        }
    }
}
