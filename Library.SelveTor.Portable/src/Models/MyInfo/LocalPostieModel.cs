/*
 * JSON model for the local postie's alias name and route barcode, with each value defaulting to an
 * empty string when its key is absent.
 */
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyInfo
{
    public class LocalPostieModel
    {
        #region Public properties
        [JsonPropertyName("postieAliasName")]
        public string PostieAliasName { get; set; } = string.Empty;

        [JsonPropertyName("routeBarcodeId")]
        public string RouteBarcodeId { get; set; } = string.Empty;

        [JsonPropertyName("routeBarcodeType")]
        public string RouteBarcodeType { get; set; } = string.Empty;
        #endregion
    }
}
