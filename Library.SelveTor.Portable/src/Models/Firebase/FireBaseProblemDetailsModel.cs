/*
 * Maps an error body with the lower-case keys status, type, title, detail and instance onto
 * properties through Newtonsoft attributes. A key that is absent leaves its string as empty rather
 * than null.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Firebase
{
    public class FireBaseProblemDetailsModel
    {
        [JsonProperty(PropertyName = "status")]
        public int Status { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "detail")]
        public string Detail { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "instance")]
        public string Instance { get; set; } = string.Empty;
    }
}
