using System;
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// One paid transaction of the purchase history: the shipments and collections it paid for, or
    /// neither for a charge paid at a post office.
    /// </summary>
    public class Transaction
    {
        [JsonProperty(PropertyName = "transactionIdentifier")]
        public string TransactionIdentifier { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "paymentCode")]
        public string PaymentCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// When the transaction was made, in the device's time zone.
        /// </summary>
        [JsonProperty(PropertyName = "createdOnLocal")]
        public DateTime CreatedOnLocal { get; set; }

        [JsonProperty(PropertyName = "transactionPaymentEmailAddress")]
        public string TransactionPaymentEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Null when the transaction paid for no shipment.
        /// </summary>
        [JsonProperty(PropertyName = "shipments")]
        public List<Shipment> Shipments { get; set; }

        /// <summary>
        /// Null when the transaction paid for no collection.
        /// </summary>
        [JsonProperty(PropertyName = "collections")]
        public List<CollectionResponseModel> Collections { get; set; }

        /// <summary>
        /// Stamp upgrades paid for; only how many there are is read, so each is kept as sent.
        /// </summary>
        [JsonProperty(PropertyName = "stampEnhancements")]
        public List<object> StampEnhancements { get; set; }
    }
}
