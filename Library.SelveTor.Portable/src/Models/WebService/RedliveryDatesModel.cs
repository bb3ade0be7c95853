/*
 * Maps a JSON list of redelivery dates, each an id and a name. The list and strings start empty,
 * so an absent field gives no entries rather than null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RedeliveryDatesModel
    {
        [JsonPropertyName("redeliveryDates")]
        public List<RedeliveryDate> RedeliveryDates { get; set; } = new List<RedeliveryDate>();
    }

    public class RedeliveryDate
    {
        [JsonPropertyName("id")]
        public string Id { get; set; } = string.Empty;
        [JsonPropertyName("name")]
        public string Name { get; set; } = string.Empty;
    }
}
