using Library.SelveTor.Portable.Models.RmAppGateway;

namespace Library.SelveTor.Portable.Models.Firebase
{
    /// <summary>
    /// Body of the queued tracked-mail-piece subscription. It goes to the same gateway address as
    /// the gateway subscription and carries the same single field, ProductName.
    /// </summary>
    public class FirebaseTrackingRequestModel : RmAppGatewaySubscribeMailPieceRequestModel
    {
        public FirebaseTrackingRequestModel(string productName) : base(productName)
        {
        }
    }
}
