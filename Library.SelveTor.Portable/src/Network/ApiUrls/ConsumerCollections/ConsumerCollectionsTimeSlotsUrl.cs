namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsTimeSlotsUrl : BaseUrl
    {       
        /// <summary>
        /// Built on GetSelveTorUrl, not the collections baseUrl; postcodeAndDps goes in unescaped.
        /// </summary>
        public static string Get(string postcodeAndDps, int itemCount)
        {
            return $"{GetSelveTorUrl()}/collectionorders/v1/slots?dps={postcodeAndDps}&itemCount={itemCount}";
        }        
    }
}
