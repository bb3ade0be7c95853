/*
 * One page of the user's collections with paging totals; the list defaults to empty, so a reply
 * without collections yields zero items.
 */
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ConsumerCollectionsMyCollectionsResponseModel
    {
        [JsonProperty(PropertyName = "totalPages")]
        public int TotalPages { get; set; }

        [JsonProperty(PropertyName = "totalCollections")]
        public int TotalCollections { get; set; }

        [JsonProperty(PropertyName = "page")]
        public int Page { get; set; }

        [JsonProperty("collections")]
        public List<ConsumerCollectionsMyCollection> Collections { get; set; } = new List<ConsumerCollectionsMyCollection>();
    }

    /// <summary>
    /// Adds no members of its own. It gives list items a distinct type while inheriting everything
    /// from ConsumerCollectionsResponseModel.
    /// </summary>
    public class ConsumerCollectionsMyCollection : ConsumerCollectionsResponseModel
    {
    }
}
