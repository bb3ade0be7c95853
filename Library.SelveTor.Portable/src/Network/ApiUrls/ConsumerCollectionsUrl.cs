/*
 * Holds one fixed collections web address, and GetConsumerCollectionsUrl returns it unchanged on
 * every call.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class ConsumerCollectionsUrl
    {
        private static readonly string consumerCollectionsUrl = "https://www.parcel-collections.example/collection";

        public static string GetConsumerCollectionsUrl()
        {
            return consumerCollectionsUrl;
        }
    }
}
