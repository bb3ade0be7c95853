using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The "generalSettings" section of the app config. A switch missing from the JSON reads as
    /// false.
    /// </summary>
    public class RmAppGatewayGeneralSettings
    {
        [JsonProperty(PropertyName = "showDeliveryPreferencesMenuOption")]
        public bool ShowDeliveryPreferencesMenuOption { get; set; }

        [JsonProperty(PropertyName = "enableCancelCollectionCharge")]
        public bool EnableCancelCollectionCharge { get; set; }

        [JsonProperty(PropertyName = "showDeliveryPreferencesAccessibility")]
        public bool ShowDeliveryPreferencesAccessibility { get; set; }
    }
}
