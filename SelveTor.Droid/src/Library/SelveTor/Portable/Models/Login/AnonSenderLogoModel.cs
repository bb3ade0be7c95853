using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for the sender logos.
    /// </summary>
    public class AnonSenderLogoModel : AnonLoginBaseModel
    {
        public AnonSenderLogoModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "senderlogos";
    }
}
