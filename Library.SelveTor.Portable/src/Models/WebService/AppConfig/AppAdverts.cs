using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// The JSON key "useLocalResources" differs from the property name, so renaming the property
    /// leaves the wire name unchanged. Adverts is null when the key is missing, so readers must
    /// handle null as well as an empty list.
    /// </summary>
    public class AppAdverts
    {
        /// <summary>
        /// Gets or sets a value indicating whether to use local images.
        /// </summary>
        [JsonPropertyName("useLocalResources")]
        public bool UseLocalImages { get; set; }

        /// <summary>
        /// Gets or sets list of adverts.
        /// </summary>
        [JsonPropertyName("adverts")]
        public IEnumerable<Advert>? Adverts { get; set; }
    }
}
