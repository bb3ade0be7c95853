using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for the redelivery options.
    /// </summary>
    public class AnonRedeliveryOptionsModel : AnonLoginBaseModel
    {
        public AnonRedeliveryOptionsModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "redeliveryoptions";
    }
}
