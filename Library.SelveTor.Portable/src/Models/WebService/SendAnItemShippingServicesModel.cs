/*
 * Maps the list of shipping services returned for sending an item. Each service has a country
 * code, a weight range, two collection flags, a price, enhancements and package formats. Lists and
 * strings start empty, so absent keys read without null checks. Absent ints and the price read as
 * 0 and absent bools as false.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class SendAnItemShippingServicesModel
    {
        [JsonProperty(PropertyName = "shippingServices")]
        public List<SIShippingservice> ShippingServices { get; set; } = new List<SIShippingservice>();
    }

    public class SIShippingservice
    {

        [JsonProperty(PropertyName = "shippingServiceIdentifier")]
        public string ShippingServiceIdentifier { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "shippingServiceDisplayName")]
        public string ShippingServiceDisplayName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "countryIso3Code")]
        public string CountryIso3Code { get; set; } = string.Empty;

        /// <summary>
        /// Weights are whole grams; both read as 0 when their keys are absent.
        /// </summary>
        [JsonProperty(PropertyName = "minWeightInGrams")]
        public int MinWeightInGrams { get; set; }

        [JsonProperty(PropertyName = "maxWeightInGrams")]
        public int MaxWeightInGrams { get; set; }

        [JsonProperty(PropertyName = "isEligibleForCollection")]
        public bool IsEligibleForCollection { get; set; }

        [JsonProperty(PropertyName = "isEligibleForCollectionSafePlace")]
        public bool IsEligibleForCollectionSafePlace { get; set; }

        /// <summary>
        /// The JSON key is standardCollectionPrice although the property is named CollectionPrice;
        /// decimal keeps the amount free of binary rounding.
        /// </summary>
        [JsonProperty(PropertyName = "standardCollectionPrice")]
        public decimal CollectionPrice { get; set; }

        [JsonProperty(PropertyName = "enhancements")]
        public List<string> Enhancements { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "packageFormats")]
        public List<SIPackageformat> PackageFormats { get; set; } = new List<SIPackageformat>();
    }

    public class SIPackageformat
    {
        [JsonProperty(PropertyName = "packageFormatIdentifier")]
        public string PackageFormatIdentifier { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "packageFormatDisplayName")]
        public string PackageFormatDisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Starts as a new SIMaxdimensions, so it is not null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "maxDimensions")]
        public SIMaxdimensions MaxDimensions { get; set; } = new SIMaxdimensions();

        /// <summary>
        /// One package format can carry several SICost entries.
        /// </summary>
        [JsonProperty(PropertyName = "costs")]
        public List<SICost> Costs { get; set; } = new List<SICost>();
    }
}
