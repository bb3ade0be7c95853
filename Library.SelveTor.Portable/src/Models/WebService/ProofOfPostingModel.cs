using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of the parcel postbox location lookup for proof of posting: the postbox the barcode
    /// belongs to and where it stands.
    /// </summary>
    public class ProofOfPostingModel
    {
        [JsonProperty(PropertyName = "barcode")]
        public string Barcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "latitude")]
        public double Latitude { get; set; }

        [JsonProperty(PropertyName = "longitude")]
        public double Longitude { get; set; }
    }
}
