/*
 * Maps a JSON object pairing a video reference id with an image lookup id by camelCase names.
 */
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ApiARStampVideo
    {
        [JsonPropertyName("videoReferenceId")]
        public string VideoReferenceId { get; set; }

        [JsonPropertyName("imageLookupId")]
        public string ImageLookupId { get; set; }
    }
}
