/*
 * Appends collectionId to baseUrl as a path segment without escaping; Delete and Update inherit
 * this.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsDetailsUrl : ConsumerCollectionsBaseUrl
    {        
        public static string Get(string collectionId)
        {
            return $"{baseUrl}/{collectionId}";
        }
    }
}
