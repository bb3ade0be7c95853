using Library.SelveTor.Portable.Enums;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of a successful stamp barcode validation: what the stamp was found to be.
    /// </summary>
    public class StampValidateResponseApiModel
    {
        [JsonProperty(PropertyName = "result")]
        public StampValidateResult Result { get; set; }
    }
}
