/*
 * Builds buy-and-print addresses on the main API host: shipping services for a weight,
 * transactions, shipments, and the labels and QR codes of one shipment. Ids are appended
 * unescaped.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class SendAnItemUrl : BaseUrl
    {
        /// <summary>
        /// Ends with a slash, so each path is appended directly.
        /// </summary>
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/BuyAndPrint/";
        
        /// <summary>
        /// The country is fixed to GBR; the weight is formatted with the invariant culture, so
        /// it always uses a decimal point, e.g. "1.5".
        /// </summary>
        public static string GetShippingServices(double weight)
        {
            return $"{baseUrl}shippingServices?country=GBR&weight={weight.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
        }
        
        public static string GetShippingTransactions()
        {
            return $"{baseUrl}transactions";
        }
        
        public static string GetShipmentsUrl()
        {
            return $"{baseUrl}shipments";
        }

        /// <summary>
        /// The same collection as GetShippingTransactions, narrowed to one transaction by its id.
        /// </summary>
        public static string GetShippingTransactionsIdentifier(string transactionIdentifier)
        {
            return $"{baseUrl}transactions/{transactionIdentifier}";
        }
        
        public static string GetShipmentLabels(string shipmentIdentifier)
        {
            return $"{baseUrl}shipments/{shipmentIdentifier}/labels";
        }
        
        public static string GetShipmentQRCode(string shipmentIdentifier)
        {
            return $"{baseUrl}shipments/{shipmentIdentifier}/qrcodes";
        }
        
        /// <summary>
        /// Lists shipments one page at a time; the page number is sent as given, with no range
        /// check.
        /// </summary>
        public static string GetMyHistory(int page)
        {
            return $"{baseUrl}shipments?page={page}";
        }
    }
}
