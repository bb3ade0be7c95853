using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    public static class UrlHelper
    {
        private const string queryStringParamConsentName = "consent";
        private const string queryStringParamAdobeCloudVisitorId = "adobe_mc";
        private const string queryStringParamCookieConsent = "giveCookieConsent";

        // Using UK Gov Cookie Consent IDs
        private static readonly Dictionary<int, int?> consentCategoryIdMappings = new Dictionary<int, int?>
        {
            // GOV UK ID, SelveTor ID
            { 1, 1 },   // "GA"
            { 3, 6 },   // "Lang"
            { 6, 11 },  // "Mkg"
            { 11, 3 },  // "Fonts"
            { 15, 5 },  // "Vids"
        };

        // Extension method
        /// <summary>
        /// Finds the first link written as an HTML anchor in a text. Gives the text with the anchor
        /// replaced by its words, those words and the address; all three are null when the text has
        /// no anchor. For example, "See <a href='https://x'>terms</a>." gives "See terms.",
        /// "terms" and "https://x".
        /// </summary>
        public static (string text, string linkText, string linkUrl) ExtractLinkFromText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return (null, null, null);
            }

            var match = System.Text.RegularExpressions.Regex.Match(text,
                "<a\\s+[^>]*href\\s*=\\s*[\"']([^\"']+)[\"'][^>]*>(.*?)</a>",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (!match.Success)
            {
                return (null, null, null);
            }

            var linkText = match.Groups[2].Value;
            var plainText = text.Substring(0, match.Index) + linkText + text.Substring(match.Index + match.Length);
            return (plainText, linkText, match.Groups[1].Value);
        }

        public static string AppendConsentCategoryIdsToUrl(this string url, int[] userConsentCategoryIds)
        {
            if (url == null)
            {
                return null;
            }

            // Throws for a relative or malformed url. Only null is passed through unchanged.
            Uri uri = new Uri(url);

            // Parse only the query params
            var qs = HttpUtility.ParseQueryString(uri.Query);

            // remove if already exists (normalize)
            qs.Remove(queryStringParamConsentName);

            // Every mapped category is always written, in ascending key order, as 1 only when its
            // mapped value is in userConsentCategoryIds. Ids {1, 3} give
            // "c1:1|c3:0|c6:0|c11:1|c15:0". A null array throws.
            string consentCategoryIds = string.Join(
                "|",
                consentCategoryIdMappings
                    // normalize order by the key value
                    .OrderBy(x => x.Key)
                    // select each value based on whether it's enabled
                    .Select(x => $"c{x.Key:0}:{(!x.Value.HasValue || !userConsentCategoryIds.Contains(x.Value.Value) ? "0" : "1")}"));

            // Removing first and then adding leaves exactly one consent parameter.
            qs.Add(queryStringParamConsentName, consentCategoryIds);

            // Add the query params back to the left part of the url
            string urlLeft = uri.GetLeftPart(UriPartial.Path);
            // GetLeftPart drops the query and any fragment, and the fragment is not re-added. The
            // replacements give "%20" for spaces, an uppercase pipe escape and literal colons, as
            // in "c1:1%7Cc3:0".
            string newUrl = urlLeft + "?" + qs.ToString()
                .Replace("+", "%20")
                .Replace("%7c", "%7C")
                .Replace("%3a", ":");

            return newUrl;
        }

        public static string AppendAdobeCloudVisitorIdToUrl(this string url, string adobeCloudVisitorId, string adobeOrganizationId)
        {
            if (url == null)
            {
                return null;
            }

            // Both ids are required. If either is blank, the url is returned exactly as given.
            if (string.IsNullOrWhiteSpace(adobeCloudVisitorId) || string.IsNullOrWhiteSpace(adobeOrganizationId))
            {
                return url;
            }

            Uri uri = new Uri(url);

            // Parse only the query params
            var qs = HttpUtility.ParseQueryString(uri.Query);

            // remove if already exists (normalize)
            qs.Remove(queryStringParamAdobeCloudVisitorId);

            // HttpUtility's ToString url-encodes this value again, including its % signs, when the
            // url is rebuilt.
            string value = "MCMID%253D" + adobeCloudVisitorId + "%257CMCORGID%253D" + adobeOrganizationId;
            qs.Add(queryStringParamAdobeCloudVisitorId, value);

            // Add the query params back to the left part of the url
            string urlLeft = uri.GetLeftPart(UriPartial.Path);
            // Unlike the consent method, encoded spaces stay as "+" here.
            return $"{urlLeft}?{qs}";
        }

        public static string AppendCookieConsentToUrl(this string url, bool userConsentValue)
        {
            if (url == null)
            {
                return null;
            }

            Uri uri = new Uri(url);

            // Parse only the query params
            var qs = HttpUtility.ParseQueryString(uri.Query);

            // remove if already exists (normalize)
            qs.Remove(queryStringParamCookieConsent);

            // Written as lowercase "true" or "false", not as bool.ToString()'s "True" or "False".
            qs.Add(queryStringParamCookieConsent, userConsentValue ? "true" : "false");

            // Add the query params back to the left part of the url
            string urlLeft = uri.GetLeftPart(UriPartial.Path);
            return $"{urlLeft}?{qs}";
        }
    }
}
