using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The optional strings default to empty, so they serialise as "" rather than null when unset.
    /// PostByDate stays null when unset. Weight is in grams, so a 1.5 kg parcel is 1500.
    /// </summary>
    public class ShipmentPackage
    {
        /// <summary>
        /// (Mandatory) Gets or sets the weight in grams.
        /// </summary>
        [JsonPropertyName("weightInGrams")]
        public double WeightInGrams { get; set; }

        /// <summary>
        /// (Optional) Gets or sets the post by date.
        /// </summary>
        [JsonPropertyName("postByDate")]
        public DateTime? PostByDate { get; set; }

        /// <summary>
        /// (Optional) Gets or sets the tracking number.
        /// </summary>
        [JsonPropertyName("trackingNumber")]
        public string TrackingNumber { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the indicia id.
        /// </summary>
        [JsonPropertyName("indiciaId")]
        public string IndiciaId { get; set; } = string.Empty;

        /// <summary>
        /// (Optional) Gets or sets the package format identifier.
        /// </summary>
        [JsonPropertyName("packageFormatIdentifier")]
        public string PackageFormatIdentifier { get; set; } = string.Empty;
    }
}
