using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService.AppConfig
{
    /// <summary>
    /// Read from the app configuration JSON. When keys are absent, the non-nullable alignments and
    /// AdvertType fall back to the enum value 0. LogoAlignment, JourneyType and GradientPosition
    /// stay null instead. Name, ButtonText and Link have no initialiser, so they are null when
    /// omitted. ForegroundColor alone keeps a default, "0xffffffff", an ARGB string.
    /// AdvertContentModel holds the same fields for local storage, plus UseLocalImageResource.
    /// </summary>
    public class Advert
    {
        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        [JsonPropertyName("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Text.
        /// </summary>
        [JsonPropertyName("text")]
        public string? Text { get; set; }

        /// <summary>
        /// Gets or sets text alignment.
        /// </summary>
        [JsonPropertyName("textAlignment")]
        public AdvertContentAlignment TextAlignment { get; set; }

        /// <summary>
        /// Gets or sets button alignment.
        /// </summary>
        [JsonPropertyName("buttonAlignment")]
        public AdvertContentAlignment ButtonAlignment { get; set; }

        /// <summary>
        /// Gets or sets logo alignment.
        /// </summary>
        [JsonPropertyName("logoAlignment")]
        public AdvertContentAlignment? LogoAlignment { get; set; }

        /// <summary>
        /// Gets or sets the advert type that displayed in my tracked items advert fragment.
        /// </summary>
        [JsonPropertyName("advertType")]
        public AdvertType AdvertType { get; set; }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        [JsonPropertyName("buttonText")]
        public string ButtonText { get; set; }

        /// <summary>
        /// Gets or sets the journey type.
        /// </summary>
        [JsonPropertyName("journeyType")]
        public JourneyType? JourneyType { get; set; }

        /// <summary>
        /// Gets or sets the link.
        /// </summary>
        [JsonPropertyName("link")]
        public string Link { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        [JsonPropertyName("position")]
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the image id.
        /// </summary>
        [JsonPropertyName("imageId")]
        public string? ImageId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the advert online or not.
        /// </summary>
        [JsonPropertyName("isOnline")]
        public bool IsOnline { get; set; }

        /// <summary>
        /// Gets or sets the foreground color(e.g 0xffffffff).
        /// </summary>
        [JsonPropertyName("foregroundColor")]
        public string ForegroundColor { get; set; } = "0xffffffff";
        
        /// <summary>
        /// Gets or sets the image resource name.
        /// </summary>
        [JsonPropertyName("imageResourceName")]
        public string? ImageResourceName { get; set; }

        /// <summary>
        /// Gets or sets the gradient color.
        /// </summary>
        [JsonPropertyName("gradientColor")]
        public string? GradientColor { get; set; }

        /// <summary>
        /// Gets or sets the gradient position.
        /// </summary>
        [JsonPropertyName("gradientPosition")]
        public GradientPosition? GradientPosition { get; set; }
    }
}
