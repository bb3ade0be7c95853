using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Text clean-up, formatting and validation shared by the journeys.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Outward code, a space or none, then the inward code: "SW1A 1AA", "m11ae".
        /// </summary>
        private static readonly Regex PostcodeRegex = new Regex(@"^[A-Z]{1,2}[0-9][A-Z0-9]? ?[0-9][A-Z]{2}$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        /// <summary>
        /// Isle of Man and Channel Islands postcode areas, which are outside the redelivery area.
        /// </summary>
        private static readonly string[] InvalidPostcodeAreas = { "IM", "GY", "JE" };

        /// <summary>
        /// Joins the non-blank entries with ", ", keeping their order. A null list gives an empty
        /// string.
        /// </summary>
        public static string GetListOfItemTypesForRedelivery(List<string> list)
        {
            if (list == null)
            {
                return string.Empty;
            }

            return string.Join(", ", list.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        /// <summary>
        /// Keeps letters, digits, white space and the punctuation a product name can hold
        /// (- ' . , &amp; ( ) /). Null stays null.
        /// </summary>
        public static string RemoveInvalidChars(string text)
        {
            if (text == null)
            {
                return null;
            }

            return Regex.Replace(text, @"[^\p{L}\p{N}\s\-'.,&()/]", string.Empty);
        }

        /// <summary>
        /// "£5" for a whole amount and "£5.50" otherwise.
        /// </summary>
        public static string Show2DecimalPlacesIfFractionIsPresentWithPoundSign(decimal amount)
        {
            var format = amount % 1 == 0 ? "0" : "0.00";
            return "£" + amount.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string RemoveNonAlphaNumericCharacters(string text)
        {
            if (text == null)
            {
                return null;
            }

            return Regex.Replace(text, "[^a-zA-Z0-9]", string.Empty);
        }

        public static string RemoveNonAlphaNumericCharactersExceptSpaces(string text)
        {
            if (text == null)
            {
                return null;
            }

            return Regex.Replace(text, "[^a-zA-Z0-9 ]", string.Empty);
        }

        /// <summary>
        /// Seasonal opening times run from 1 December to 1 January. With nextDay the check is made
        /// for tomorrow.
        /// </summary>
        public static bool IsChristmasSeason(bool nextDay = false)
        {
            var date = nextDay ? DateTime.Now.AddDays(1) : DateTime.Now;
            return date.Month == 12 || (date.Month == 1 && date.Day == 1);
        }

        /// <summary>
        /// Server texts can carry the trademark signs as escaped code points or HTML entities;
        /// these become the signs themselves. Null stays null.
        /// </summary>
        public static string ReplaceUnicodeTrademarks(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return text
                .Replace("\\u00AE", "®", StringComparison.OrdinalIgnoreCase)
                .Replace("\\u2122", "™", StringComparison.OrdinalIgnoreCase)
                .Replace("&reg;", "®", StringComparison.OrdinalIgnoreCase)
                .Replace("&trade;", "™", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The plain text of a string that may hold HTML markup, for reading aloud.
        /// </summary>
        public static string GetNameFromText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var plainText = Regex.Replace(text, "<[^>]+>", string.Empty);
            return WebUtility.HtmlDecode(plainText).Trim();
        }

        public static bool IsValidEmail(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && EmailRegex.IsMatch(email.Trim());
        }

        public static bool IsValidPostcode(string postcode)
        {
            return !string.IsNullOrWhiteSpace(postcode) && PostcodeRegex.IsMatch(postcode.Trim());
        }

        /// <summary>
        /// False for Isle of Man and Channel Islands postcodes.
        /// </summary>
        public static bool IsPostcodeFromValidLocation(string postcode)
        {
            if (string.IsNullOrWhiteSpace(postcode))
            {
                return false;
            }

            var area = new string(postcode.Trim().TakeWhile(char.IsLetter).ToArray()).ToUpperInvariant();
            return !InvalidPostcodeAreas.Contains(area);
        }

        /// <summary>
        /// Upper case, letters and digits only, with one space before the three-character inward
        /// code: " sw1a-1aa" gives "SW1A 1AA".
        /// </summary>
        public static string FormatAndRemoveInvalidCharactersFromPostCode(string postcode)
        {
            if (string.IsNullOrWhiteSpace(postcode))
            {
                return postcode;
            }

            var cleaned = RemoveNonAlphaNumericCharacters(postcode).ToUpperInvariant();
            if (cleaned.Length <= 3)
            {
                return cleaned;
            }

            return cleaned.Substring(0, cleaned.Length - 3) + " " + cleaned.Substring(cleaned.Length - 3);
        }
    }
}
