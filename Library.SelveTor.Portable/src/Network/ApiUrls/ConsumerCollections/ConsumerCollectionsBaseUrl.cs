/*
 * Shares the collections API root on the main API host with its subclasses.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public abstract class ConsumerCollectionsBaseUrl : BaseUrl
    {
        protected static readonly string baseUrl = $"{GetSelveTorUrl()}/api/v1/collections";
    }
}
