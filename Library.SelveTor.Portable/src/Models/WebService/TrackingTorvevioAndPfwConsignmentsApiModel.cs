using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of a tracking request by consignment number: the consignment's items.
    /// </summary>
    public class TrackingTorvevioAndPfwConsignmentsApiModel
    {
        [JsonProperty(PropertyName = "trackingDetails")]
        public List<TrackingTorvevioAndPfwConsignmentsDetailsModel> TrackingDetails { get; set; } = new List<TrackingTorvevioAndPfwConsignmentsDetailsModel>();
    }
}
