using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Links sent with a mail piece. DeliveryChangeOption starts as an empty link, so an absent
    /// link reads as an empty Href.
    /// </summary>
    public class Links
    {
        [JsonProperty(PropertyName = "deliveryChangeOption")]
        public TrackingApiReferences DeliveryChangeOption { get; set; } = new TrackingApiReferences();
    }
}
