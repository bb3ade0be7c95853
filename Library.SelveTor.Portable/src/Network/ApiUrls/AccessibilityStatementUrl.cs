using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Network.ApiUrls
{
    /// <summary>
    /// Accessibility Statement Url
    /// </summary>
    public static class AccessibilityStatementUrl
    {
        /// <summary>
        /// The URL is fixed here and not built from the gateway base URL.
        /// </summary>
        private static readonly string AccessibilityStatementUrlUrl = "https://www.postal-group.example/en/site/accessibility/";

        /// <summary>
        /// Gets the accessibility statement url url.
        /// </summary>
        /// <returns></returns>
        public static string GetAccessibilityStatementUrlUrl()
        {
            return AccessibilityStatementUrlUrl;
        }
    }
}
