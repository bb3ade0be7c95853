using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService.Registration
{
    /// <summary>
    /// All four channels default to true. A new instance, or JSON missing one of these keys,
    /// therefore opts in to that channel. Opting out needs an explicit false.
    /// </summary>
    public class MarketingPreferences
    {
        /// <summary>
        /// Gets or sets the phone value.
        /// </summary>
        [JsonPropertyName("phone")]
        public bool Phone { get; set; } = true;

        /// <summary>
        /// Gets or sets the email value.
        /// </summary>
        [JsonPropertyName("email")]
        public bool Email { get; set; } = true;

        /// <summary>
        /// Gets or sets the post value.
        /// </summary>
        [JsonPropertyName("post")]
        public bool Post { get; set; } = true;

        /// <summary>
        /// Gets or sets the text value.
        /// </summary>
        [JsonPropertyName("text")]
        public bool Text { get; set; } = true;
    }
}
