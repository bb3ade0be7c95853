using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.RmAppGateway
{
    /// <summary>
    /// Body of an unsubscription. The user and the mail piece are named in the URL, so it has no
    /// properties.
    /// </summary>
    public class RmAppGatewayUnsubscribeMailPieceRequestModel
    {
        [JsonConstructor]
        public RmAppGatewayUnsubscribeMailPieceRequestModel() { }
    }
}
