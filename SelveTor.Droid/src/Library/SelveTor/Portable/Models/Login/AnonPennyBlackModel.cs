using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for the penny black videos.
    /// </summary>
    public class AnonPennyBlackModel : AnonLoginBaseModel
    {
        public AnonPennyBlackModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "pennyblack";
    }
}
