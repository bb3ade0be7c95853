/*
 * JSON model of one collection item: each sent property has a camelCase name, while the safe place
 * flag and weight description stay out of the JSON. The full constructor normalises the package
 * format and stores the product family name as the service name, and Copy gives a clone for
 * editing.
 */
using System;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.ConsumerCollection
{
    public class Item
    {
        public Item() { }

        public Item(string ItemBarcodeId, decimal ItemPrice, string PackageFormatIdentifier, string ProductFamilyName,
                       string CollectionTypeDescription, bool IsEligibleForSafePlace)
        {
            this.ItemBarcodeId = ItemBarcodeId;
            this.ItemPrice = ItemPrice;
            // Removes every space, so "A B" becomes "AB"; a null package format throws here.
            this.PackageFormatIdentifier = PackageFormatIdentifier.Replace(" ", "");
            this.ItemServiceName = ProductFamilyName;
            this.CollectionTypeDescription = CollectionTypeDescription;
            this.IsEligibleForSafePlace = IsEligibleForSafePlace;
        }
        [JsonIgnore]
        public bool IsEligibleForSafePlace { get; set; }

        [JsonProperty("itemBarcodeId")]
        public string ItemBarcodeId { get; set; }

        [JsonProperty("itemPrice")]
        public decimal ItemPrice { get; set; }

        [JsonProperty("packageFormatIdentifier")]
        public string PackageFormatIdentifier { get; set; }

        [JsonProperty("itemReference")]
        public string ItemReference { get; set; }
        /// <summary>
        /// Newtonsoft.Json finds this method by its name: itemBarcodeId is written only while
        /// ItemReference is null or empty.
        /// </summary>
        public bool ShouldSerializeItemBarcodeId()
        {
            return string.IsNullOrEmpty(ItemReference);
        }
        /// <summary>
        /// With no JsonProperty, this and ItemStatus serialize under their C# names.
        /// </summary>
        public Dimensions Dimensions { get; set; }

        public string ItemStatus { get; set; }

        [JsonProperty("collectionTypeDescription")]
        public string CollectionTypeDescription { get; set; }

        [JsonIgnore]
        public string MaxWeightDesc { get; set; }

        [JsonProperty("weightInGrams")]
        public int WeightInGrams { get; set; }

        [JsonProperty("itemServiceName")]
        public string ItemServiceName { get; set; }

        /// <summary>
        /// Returns a shallow copy, so an edit can be left without changing the booked item.
        /// </summary>
        public static Item Copy(Item item)
        {
            // Dimensions is a reference, so the copy and the original share the same object.
            return (Item)item.MemberwiseClone();
        }
    }

}
