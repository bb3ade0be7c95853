/*
 * Request body that serializes one tracking alias as an alias property, set through the
 * constructor.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingAliasBodyModel
    {
        [JsonProperty(PropertyName = "alias")]
        public string Alias { get; set; }

        public TrackingAliasBodyModel(string alias)
        {
            Alias = alias;
        }
    }
}
