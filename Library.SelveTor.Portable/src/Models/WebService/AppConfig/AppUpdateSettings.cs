using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// All values are plain integers with no unit given here, and each is 0 when absent.
    /// UpdateRequired is false when absent. The stored form, AppUpdatesSettingsModel, keeps a
    /// WarningDate in place of WarningDelay.
    /// </summary>
    public class AppUpdateSettings
    {
        /// <summary>
        /// Gets or sets the config version.
        /// </summary>
        [JsonPropertyName("configVersion")]
        public int ConfigVersion { get; set; }

        /// <summary>
        /// Gets or sets the warning delay.
        /// </summary>
        [JsonPropertyName("warningDelay")]
        public int WarningDelay { get; set; }

        /// <summary>
        /// Gets or sets the warning repeat count.
        /// </summary>
        [JsonPropertyName("warningRepeatCount")]
        public int WarningRepeatCount { get; set; }

        /// <summary>
        /// Gets or sets the warning repeat delay.
        /// </summary>
        [JsonPropertyName("warningRepeatDelay")]
        public int WarningRepeatDelay { get; set; }

        /// <summary>
        /// Gets a value indicating whether the app update is required.
        /// </summary>
        [JsonPropertyName("updateRequired")]
        public bool UpdateRequired { get; set; }
    }
}
