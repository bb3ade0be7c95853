using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Delivery features of a tracked item.
    /// </summary>
    public class DeliveryInfo
    {
        /// <summary>
        /// Whether the live map of the estimated delivery window can be shown.
        /// </summary>
        [JsonProperty(PropertyName = "enableEDWMap")]
        public bool EnableEDWMap { get; set; }
    }
}
