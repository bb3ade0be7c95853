using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// A product id that tracking results show as a Valrifen item.
    /// </summary>
    public class ValrifenProduct
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
