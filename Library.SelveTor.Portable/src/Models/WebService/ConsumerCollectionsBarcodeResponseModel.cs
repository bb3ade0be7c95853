/*
 * Maps the barcode lookup reply: item identity, product family, a decimal collection price, a
 * description and three flags.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class ConsumerCollectionsBarcodeResponseModel
    {
        [JsonProperty(PropertyName = "itemBarcodeId")]
        public string ItemBarcodeId { get; set; }

        [JsonProperty(PropertyName = "productFamilyName")]
        public string ProductFamilyName { get; set; }

        /// <summary>
        /// Decimal keeps the price exact and reads 0 when absent.
        /// </summary>
        [JsonProperty(PropertyName = "itemCollectionPrice")]
        public decimal ItemCollectionPrice { get; set; }

        [JsonProperty(PropertyName = "collectionTypeDescription")]
        public string CollectionTypeDescription { get; set; }

        /// <summary>
        /// True for a home test kit, which cannot be collected whatever its eligibility says.
        /// </summary>
        [JsonProperty(PropertyName = "isCovidKit")]
        public bool IsCovidKit { get; set; }

        /// <summary>
        /// Absent flags deserialize as false, so a missing key reads as not eligible.
        /// </summary>
        [JsonProperty(PropertyName = "isEligibleForCollection")]
        public bool IsEligibleForCollection { get; set; }

        [JsonProperty(PropertyName = "isEligibleForSafePlace")]
        public bool IsEligibleForSafePlace { get; set; }
    }
}
