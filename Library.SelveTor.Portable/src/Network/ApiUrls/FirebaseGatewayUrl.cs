/*
 * Builds push notification addresses on the gateway host: a user's devices under version 2, and
 * one tracked mail piece of a user under version 1.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class FirebaseGatewayUrl : BaseUrl
    {
        private static readonly string baseUrl = $"{GetGatewayUrl()}/rmpushnotification";
        
        public static string Devices(string userId)
        {
            return $"{baseUrl}/api/v2/user/{userId}/devices";
        }
        
        public static string TrackedMailPieces(string userId, string mailPieceId)
        {
            return $"{baseUrl}/api/v1/user/{userId}/trackedmailpieces/{mailPieceId}";
        }
    }
}
