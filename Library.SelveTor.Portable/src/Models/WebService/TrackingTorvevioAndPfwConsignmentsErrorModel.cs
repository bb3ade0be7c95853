using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Error body of the consignment tracking call. Errors starts empty, so a body without
    /// "errors" yields no entries rather than null.
    /// </summary>
    public class TrackingTorvevioAndPfwConsignmentsErrorModel
    {
        [JsonProperty(PropertyName = "errors")]
        public List<Error> Errors { get; set; } = new List<Error>();
    }
}
