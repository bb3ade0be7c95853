/*
 * Returns the inherited collections baseUrl unchanged as the booking endpoint.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsBookingUrl : ConsumerCollectionsBaseUrl
    {        
        public static string Get()
        {
            return baseUrl;
        }
    }
}
