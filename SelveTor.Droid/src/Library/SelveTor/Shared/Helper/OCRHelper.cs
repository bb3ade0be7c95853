/*
 * Scans recognized text for the first word that is a 13-character reference number. The text is
 * split into runs of word characters, each run is cut at its first apostrophe, and the candidates
 * are checked in order, first by length and then by TrackingHelper.IsValidReferenceNumberForOCR.
 */
using Library.SelveTor.Portable.Utils;
using System.Linq;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Shared.Helper
{
    public class OCRHelper
    {
        /// <summary>
        /// Gets the reference number since words are split by whitespaces.
        /// </summary>
        /// <param name="ocrText">TextRecognizer.Result.RawText</param>
        /// <returns></returns>
        public static string GetReferenceNumber(string ocrText)
        {
            if (string.IsNullOrWhiteSpace(ocrText))
            {
                return string.Empty;
            }

            // \w covers letters, digits and underscores, so hyphens, slashes and spaces all split
            // words; the filter drops the zero-length matches that the pattern also yields.
            var wordArray = Regex.Matches(ocrText, "\\b[\\w']*\\b")
                     .Cast<Match>()
                     .Where(match => !string.IsNullOrWhiteSpace(match.Value))
                     .Select(match => TrimNewLines(match.Value));

            if (wordArray is not null && wordArray.Count() > 0)
            {
                var listOfValues = wordArray.ToArray();
                if (listOfValues is not null && listOfValues.Length > 0)
                {
                    foreach (var wordInList in listOfValues)
                    {
                        if (wordInList.Length == 13 && TrackingHelper.IsValidReferenceNumberForOCR(wordInList))
                        {
                            return wordInList;
                        }
                    }
                }
            }

            return string.Empty;
        }

        private static string TrimNewLines(string word)
        {
            if (!string.IsNullOrWhiteSpace(word))
            {
                var indexOfQuote = word.IndexOf('\'');
                if (indexOfQuote != -1)
                {
                    // For example, "AB123456789GB's" becomes "AB123456789GB", which then passes
                    // the 13-character check.
                    word = word?.Substring(0, indexOfQuote);
                }
            }
            return word;
        }
    }
}
