/*
 * Adds nothing: Get(collectionId) is inherited, giving baseUrl/collectionId.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsDeleteUrl : ConsumerCollectionsDetailsUrl
    {
    }
}
