/*
 * Builds the pending-collections query. For example, page 2 with size 10 gives
 * baseUrl/pending?pageNumber=2&pageSize=10.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsPendingUrl : ConsumerCollectionsBaseUrl
    {        
        public static string Get(int pageNumber, int pageSize)
        {
            return $"{baseUrl}/pending?pageNumber={pageNumber}&pageSize={pageSize}";
        }
    }
}
