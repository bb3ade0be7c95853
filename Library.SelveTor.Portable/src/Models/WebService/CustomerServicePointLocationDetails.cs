/*
 * Holds a service point's latitude, longitude and distance read from lowercase JSON keys; each
 * stays zero when its key is absent.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class CustomerServicePointLocationDetails
    {
        [JsonProperty(PropertyName = "latitude")]
        public double Latitude { get; set; } = 0;

        [JsonProperty(PropertyName = "longitude")]
        public double Longitude { get; set; } = 0;

        [JsonProperty(PropertyName = "distance")]
        public double Distance { get; set; } = 0;
    }
}
