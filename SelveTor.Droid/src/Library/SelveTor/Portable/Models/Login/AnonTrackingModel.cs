using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for tracking.
    /// </summary>
    public class AnonTrackingModel : AnonLoginBaseModel
    {
        public AnonTrackingModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "tracking";
    }
}
