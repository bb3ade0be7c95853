using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The video of an AR stamp: where to stream it from and the token that plays it.
    /// </summary>
    public class EmbeddedDigitalMessagesResponse
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "videoPath")]
        public string VideoPath { get; set; }

        [JsonProperty(PropertyName = "licenseManifestUrl")]
        public string LicenseManifestUrl { get; set; }

        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
    }
}
