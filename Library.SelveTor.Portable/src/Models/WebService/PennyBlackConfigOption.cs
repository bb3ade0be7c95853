using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// One remote switch of the penny black settings. A new instance is inactive.
    /// </summary>
    public class PennyBlackConfigOption
    {
        [JsonProperty(PropertyName = "isActive")]
        public bool IsActive { get; set; }
    }
}
