using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Request body for validating a stamp barcode.
    /// </summary>
    public class StampValidateRequestApiModel
    {
        public StampValidateRequestApiModel(string barcode)
        {
            Barcode = barcode;
        }

        [JsonProperty(PropertyName = "barcode")]
        public string Barcode { get; set; }
    }
}
