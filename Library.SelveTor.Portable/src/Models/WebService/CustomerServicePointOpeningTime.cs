using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Times are kept as the service's strings and joined as they are for display.
    /// </summary>
    public class CustomerServicePointOpeningTime
    {
        [JsonProperty(PropertyName = "opensAt")]
        public string OpensAt { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "closesAt")]
        public string ClosesAt { get; set; } = string.Empty;
    }
}
