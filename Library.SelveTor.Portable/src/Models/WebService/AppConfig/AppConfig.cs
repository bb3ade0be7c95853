using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// Every section is nullable and stays null when its key is absent. Several JSON keys differ
    /// from the property names: "greenCredentials", "generalSettings" and "pennyBlack".
    /// EnableAbandonSurvey has no JsonPropertyName, so it binds by its C# name under whatever
    /// serializer options are in use.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Gets or sets the app update settings.
        /// </summary>
        [JsonPropertyName("appUpdates")]
        public AppUpdateSettings? AppUpdates { get; set; }

        /// <summary>
        /// Gets or sets the app adverts.
        /// </summary>
        [JsonPropertyName("appAdverts")]
        public AppAdverts? AppAdverts { get; set; }

        /// <summary>
        /// Gets or sets the abandon survey enable setting.
        /// </summary>
        public bool EnableAbandonSurvey { get; set; }

        /// <summary>
        /// Gets or sets the green credentials enable setting.
        /// </summary>
        [JsonPropertyName("greenCredentials")]
        public GreenCredentialsSettings? GreenCredentialsSettings { get; set; }

        /// <summary>
        /// Gets or sets the app general settings.
        /// </summary>
        [JsonPropertyName("generalSettings")]
        public RmAppGatewayGeneralSettings? RmAppGatewayGeneralSettings { get; set; }

        /// <summary>
        /// Gets or sets the penny black config.
        /// </summary>
        [JsonPropertyName("pennyBlack")]
        public PennyBlackSettings? PennyBlackSettings { get; set; }
    }
}
