/*
 * Wraps the list of collection locations a response returns; the list is empty, not null, when the
 * key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class LocalCollectApiModel
    {
        [JsonProperty(PropertyName = "locations")]
        public List<LocalCollectLocations> Locations { get; set; } = new List<LocalCollectLocations>();
    }
}
