using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.RmAppGateway
{
    /// <summary>
    /// Has no properties, so any response body is read into an empty object.
    /// </summary>
    public class RmAppGatewayUnsubscribeMailPieceResponseModel
    {
        [JsonConstructor]
        public RmAppGatewayUnsubscribeMailPieceResponseModel() { }
    }
}
