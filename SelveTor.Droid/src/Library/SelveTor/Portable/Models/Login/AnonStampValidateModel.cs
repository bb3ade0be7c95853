using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for checking stamps.
    /// </summary>
    public class AnonStampValidateModel : AnonLoginBaseModel
    {
        public AnonStampValidateModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "stampvalidate";
    }
}
