using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The video message found for a scanned stamp, for the user who scanned it.
    /// </summary>
    public class PennyBlackMediaSearchModel
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "videoPath")]
        public string VideoPath { get; set; }

        [JsonProperty(PropertyName = "thumbnailImageUrl")]
        public string ThumbnailImageUrl { get; set; }
    }
}
