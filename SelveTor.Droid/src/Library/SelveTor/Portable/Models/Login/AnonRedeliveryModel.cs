using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for booking a redelivery.
    /// </summary>
    public class AnonRedeliveryModel : AnonLoginBaseModel
    {
        public AnonRedeliveryModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "redelivery";
    }
}
