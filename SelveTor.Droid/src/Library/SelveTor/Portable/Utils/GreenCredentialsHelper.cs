/*
 * Picks the next rotating banner message for the Android app and handles the green credentials
 * (CO₂e) content. Banner messages come from GreenCredentialsManager and are cached on first
 * access. GetMessage stores the last index shown in preferences, so each call moves on to the next
 * message. The content JSON is downloaded into the ApplicationData folder by UpdateJsonFileAsync,
 * and GetGCModelFromJsonFile reads it back, falling back to a copy under "json/" until a download
 * has succeeded. The remaining methods build display text and look up content by matching the
 * model's DataAccuracy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.GreenCredentials;
using Library.SelveTor.Shared.Helper;

namespace Library.SelveTor.Portable.Utils
{
    public static class GreenCredentialsHelper
    {
        /// <summary>
        /// Stays null until the manager returns a list, so a null source is asked again on each
        /// access rather than being cached as empty.
        /// </summary>
        private static string[] _greenCredentialsMessages;

        public static string[] GreenCredentialsMessages
        {
            get
            {
                if (_greenCredentialsMessages == null)
                {
                    _greenCredentialsMessages = GreenCredentialsManager.Instance.TrackAnItemBannerMessages?.ToArray();
                }

                // Callers get an empty array rather than null, so they can check Length without a
                // null check.
                return _greenCredentialsMessages ?? Array.Empty<string>();
            }
        }

        public static string GetMessage()
        {
            if (GreenCredentialsMessages.Length == 0)
            {
                return string.Empty;
            }

            int index;
            // The stored value is the index shown last time, or null if no message has been shown
            // yet.
            int? greenCredentialsIndex = PreferencesHelper.GetGreenCredentials(global::SelveTor.Droid.App.Context.ApplicationContext);

            if (greenCredentialsIndex == null)
            {
                index = 0;
            }
            else
            {
                // Moves to the next message and wraps to the start. With 3 messages and a stored
                // 2, the index becomes 3 and wraps to 0. A stored index left over from a longer
                // list also wraps to 0.
                index = (int)greenCredentialsIndex + 1;
                if (index >= GreenCredentialsMessages.Length)
                {
                    index = 0;
                }
            }

            // The chosen index is saved before returning, so the next call shows the message after
            // this one.
            PreferencesHelper.SetGreenCredentials(global::SelveTor.Droid.App.Context.ApplicationContext, index);
            return GreenCredentialsMessages[index];
        }

        static readonly string jsonPath = "json_green_credentials.json";

        /// <summary>
        /// Any failure, including a non-OK status or JSON that does not deserialize, is swallowed
        /// and leaves the existing file untouched, because the write comes after deserialization.
        /// </summary>
        public static async Task UpdateJsonFileAsync(HttpClient httpClient)
        {
            try
            {
                var response = await httpClient?.GetAsync(UrlStringResource.green_credentials_json);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var text = await response?.Content?.ReadAsStringAsync();

                    if (!string.IsNullOrEmpty(text))
                    {
                        // Deserialize files to validate content
                        var gcModel = JsonHelper.Deserialize<GreenCredentialsJsonModel>(text);

                        // This path must match the one read in GetGCModelFromJsonFile.
                        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), jsonPath);

                        await FileHelper.WriteToFileAsync(path, text);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static GreenCredentialsJsonModel GetGCModelFromJsonFile()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), jsonPath);
            // When nothing has been downloaded yet, the "json/" copy is read with
            // FileHelper.ReadFromFile rather than from internal storage.
            if (!File.Exists(path))
            {
                path = "json/" + jsonPath;

                return FileHelper.ReadFromFile<GreenCredentialsJsonModel>(path);
            }

            return FileHelper.ReadFromInternalStorage<GreenCredentialsJsonModel>(path);
        }

        /// <summary>
        /// Joins paragraphs with a blank line between them, so ["A", "B"] becomes "A\n\nB". A null
        /// or empty list gives an empty string.
        /// </summary>
        public static string GetMessageFormatted(List<string> paragraphs)
        {
            var message = string.Empty;

            if (paragraphs == null || paragraphs.Count == 0)
            {
                return message;
            }

            for (int i = 0; i < paragraphs.Count; i++)
            {
                var paragraph = paragraphs[i];

                if (i == 0)
                {
                    message = paragraph;
                }
                else
                {
                    message += "\n\n" + paragraph;
                }
            }

            return message;
        }

        public static string GetGreenLinkText(GreenCredentialsModel gcModel)
        {
            var text = "Calculating CO₂e";

            if (gcModel == null)
            {
                return text;
            }

            var value = string.Empty;

            // IF GREEN CREDENTIALS entity IS NULL, DON'T ASSUME MODEL.
            if (gcModel != null)
            {
                if (gcModel?.TotalCO2e != null)
                {
                    // Values above 999 are shown in kilograms with two decimals, and smaller
                    // values in grams.
                    if (gcModel?.TotalCO2e > 999)
                    {
                        value = $"{gcModel?.TotalCO2e / 1000:F2}kg";
                    }
                    else
                    {
                        value = $"{gcModel?.TotalCO2e}g";
                    }
                }
            }

            // Only "estimated" and "average" accuracies get a prefixed value. Any other accuracy,
            // or none, returns the "Calculating CO₂e" text even when a total exists.
            if (gcModel.DataAccuracy != null && gcModel.DataAccuracy.Equals("estimated", StringComparison.OrdinalIgnoreCase))
            {
                return $"Est. {value} CO₂e";
            }
            else if (gcModel.DataAccuracy != null && gcModel.DataAccuracy.Equals("average", StringComparison.OrdinalIgnoreCase))
            {
                return $"Avg. {value} CO₂e";
            }

            return text;
        }

        /// <summary>
        /// Returns the content whose Emission matches the model's DataAccuracy, ignoring case. If
        /// there is no match, or greenCredentials is null, it uses the "calculating" entry. If that
        /// entry is also missing, it returns null.
        /// </summary>
        public static GreenCredentialsContent GetGreenCredentialsContent(GreenCredentialsJsonModel gcModel, GreenCredentialsModel greenCredentials)
            => gcModel?.Green?.Find(x => x.Emission != null
                            && x.Emission.Equals(greenCredentials?.DataAccuracy, StringComparison.OrdinalIgnoreCase))?.Content
            ?? gcModel?.Green?.Find(x => x.Emission != null
                            && x.Emission.Equals("calculating", StringComparison.OrdinalIgnoreCase))?.Content;
    }
}
