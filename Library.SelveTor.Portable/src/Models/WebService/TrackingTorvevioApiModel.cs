using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of a tracking request by reference number and postcode.
    /// </summary>
    public class TrackingTorvevioApiModel
    {
        [JsonProperty(PropertyName = "trackingDetails")]
        public List<TrackingTorvevioDetailsModel> TrackingDetails { get; set; } = new List<TrackingTorvevioDetailsModel>();
    }
}
