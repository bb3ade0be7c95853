using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Neither field has a default, so both stay null when the JSON leaves them out. A missing
    /// thumbnail makes the cache fall back to its default image.
    /// </summary>
    public class ApiBarcodedStampVideo
    {
        [JsonProperty(PropertyName = "videoReferenceId")]
        public string VideoReferenceId { get; set; }

        [JsonProperty(PropertyName = "thumbnailImageUrl")]
        public string ThumbnailImageUrl { get; set; }
    }
}
