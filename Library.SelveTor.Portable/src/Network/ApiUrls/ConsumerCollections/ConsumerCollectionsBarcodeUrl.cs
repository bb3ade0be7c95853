/*
 * Builds the barcode lookup endpoint by appending /barcodes to the inherited baseUrl.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections
{
    public class ConsumerCollectionsBarcodeUrl : ConsumerCollectionsBaseUrl
    {
        public static string Get()
        {
            return $"{baseUrl}/barcodes";
        }
    }
}
