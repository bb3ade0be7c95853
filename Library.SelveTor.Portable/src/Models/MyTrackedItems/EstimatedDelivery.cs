using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyTrackedItems
{
    /// <summary>
    /// Each date is nullable and null means not supplied. A window is described by its start and
    /// end. Date holds the latest estimate.
    /// </summary>
    public class EstimatedDelivery
    {
        /// <summary>
        /// Gets or sets the latest estimated delivery date.
        /// </summary>
        [JsonPropertyName("date")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the start of estimated window date.
        /// </summary>
        [JsonPropertyName("startOfEstimatedWindow")]
        public DateTime? StartOfEstimatedWindow { get; set; }

        /// <summary>
        /// Gets or sets the end of estimated window date.
        /// </summary>
        [JsonPropertyName("endOfEstimatedWindow")]
        public DateTime? EndOfEstimatedWindow { get; set; }
    }
}
