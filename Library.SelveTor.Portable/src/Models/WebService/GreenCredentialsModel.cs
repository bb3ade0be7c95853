using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The carbon emission of one tracked item: TotalCO2e in grams, DataAccuracy "estimated",
    /// "average" or "calculating".
    /// </summary>
    public class GreenCredentialsModel
    {
        [JsonProperty(PropertyName = "totalCO2e")]
        public double? TotalCO2e { get; set; }

        [JsonProperty(PropertyName = "dataAccuracy")]
        public string DataAccuracy { get; set; }
    }
}
