using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.RmAppGateway
{
    /// <summary>
    /// Body sent when subscribing the user to updates on a tracked mail piece; the user and the
    /// mail piece are named in the URL. The name is sent unchanged, in PascalCase.
    /// </summary>
    public class RmAppGatewaySubscribeMailPieceRequestModel
    {
        /// <summary>
        /// The service name of the item, already trimmed and cleaned by the caller.
        /// </summary>
        [JsonPropertyName("ProductName")]
        public string ProductName { get; set; }

        [JsonConstructor]
        public RmAppGatewaySubscribeMailPieceRequestModel() { }

        public RmAppGatewaySubscribeMailPieceRequestModel(string productName)
        {
            ProductName = productName;
        }
    }
}
