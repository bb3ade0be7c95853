using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.HttpHelper
{
    /// <summary>
    /// The booked redelivery: its reference and the date it was booked for.
    /// </summary>
    public class RedeliveryScheduleRequestModel
    {
        [JsonProperty(PropertyName = "redeliveryReference")]
        public string RedeliveryReference { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "redeliveryDate")]
        public string RedeliveryDate { get; set; } = string.Empty;
    }
}
