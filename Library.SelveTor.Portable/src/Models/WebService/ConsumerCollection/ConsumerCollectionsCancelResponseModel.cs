/*
 * JSON reply from a collection cancel call; it carries only a status string, which is null when
 * the key is absent.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.ConsumerCollection
{
    public class ConsumerCollectionsCancelResponseModel
    {
        [JsonProperty("status")]
        public string? Status { get; set; }
    }
}
