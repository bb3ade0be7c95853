using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Estimated delivery of a mail piece as the service's text: Date is the day, the window ends
    /// are times of day. Each defaults to empty, and empty means not supplied.
    /// </summary>
    public class EstimatedDelivery
    {
        [JsonProperty(PropertyName = "date")]
        public string Date { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "startOfEstimatedWindow")]
        public string StartOfEstimatedWindow { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "endOfEstimatedWindow")]
        public string EndOfEstimatedWindow { get; set; } = string.Empty;
    }
}
