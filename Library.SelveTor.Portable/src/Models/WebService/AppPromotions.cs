using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class AppPromotions
    {
        /// <summary>
        /// Null, not an empty list, when the JSON has no "promotions" key.
        /// </summary>
        [JsonProperty(PropertyName = "promotions")]
        public List<Promotion> Promotions { get; set; }
    }
}
