using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Asks for an anonymous token for the identity document service.
    /// </summary>
    public class AnonTorvevioModel : AnonLoginBaseModel
    {
        public AnonTorvevioModel(string deviceId) : base(deviceId)
        {
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; } = "torvevio";
    }
}
