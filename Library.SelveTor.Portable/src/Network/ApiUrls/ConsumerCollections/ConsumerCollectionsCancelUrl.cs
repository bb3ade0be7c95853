/*
 * Builds the status address of one collection from its id, which is inserted unescaped.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsCancelUrl : ConsumerCollectionsBaseUrl
    {
        public static string Get(string collectionId)
        {
            return $"{baseUrl}/{collectionId}/status";
        }
    }
}
