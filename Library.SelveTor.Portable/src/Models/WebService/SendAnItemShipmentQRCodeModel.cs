using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The QR codes to show at the counter instead of a printed label, one base64 image for each
    /// shipment asked for.
    /// </summary>
    public class SendAnItemShipmentQRCodeModel
    {
        [JsonProperty(PropertyName = "base64EncodedQrCodes")]
        public List<string> Base64EncodedQrCodes { get; set; } = new List<string>();
    }
}
