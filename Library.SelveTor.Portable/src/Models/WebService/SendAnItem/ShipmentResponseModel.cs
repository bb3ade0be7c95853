/*
 * JSON replies from the send-an-item service: shipment details over the fields shared in
 * ShipmentCommonModel, and a collection reply that adds a duration and payment to the collection
 * response fields. Packages and Payment start as empty objects, so a reply that leaves out those
 * keys still gives non-null values. If a Guid key is absent, that Guid stays Guid.Empty, and an
 * absent date stays at the default DateTimeOffset.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.SendAnItem
{
    public class ShipmentResponseModel : ShipmentCommonModel
    {
        [JsonProperty("shipmentReference")]
        public Guid ShipmentReference { get; set; }


        [JsonProperty("transactionGuid")]
        public Guid TransactionGuid { get; set; }

        [JsonProperty("shippingServiceIsEligibleForCollection")]
        public bool ShippingServiceIsEligibleForCollection { get; set; }

        [JsonProperty("shippingServiceIsEligibleForCollectionSafePlace")]
        public bool ShippingServiceIsEligibleForCollectionSafePlace { get; set; }


        [JsonProperty("shippingServiceDisplayName")]
        public string ShippingServiceDisplayName { get; set; } = string.Empty;

        [JsonProperty("createdOn")]
        public DateTimeOffset CreatedOn { get; set; }

        [JsonProperty("postageCreatedOn")]
        public DateTimeOffset PostageCreatedOn { get; set; }

        [JsonProperty("failureCount")]
        public long FailureCount { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is null only if the JSON holds an explicit null for this
        /// key.
        /// </summary>
        [JsonProperty("packages")]
        public List<PackageResponseModel> Packages { get; set; } = new List<PackageResponseModel>();

        /// <summary>
        /// Defaults to a Payment with amount 0 and an empty PaymentGuid when the key is absent.
        /// </summary>
        [JsonProperty("payment")]
        public Payment Payment { get; set; } = new Payment();


        [JsonProperty("shipmentStatus")]
        public string ShipmentStatus { get; set; } = string.Empty;
    }

    /// <summary>
    /// Reuses the consumer collection response fields and adds the booking's duration and payment
    /// details.
    /// </summary>
    public class CollectionResponseModel : ConsumerCollection.ConsumerCollectionsResponseModel
    {
        [JsonProperty("duration")]
        public long Duration { get; set; }

        [JsonProperty("payment")]
        public Payment Payment { get; set; } = new Payment();
    }

    /// <summary>
    /// Payment amount as a double, with the Guid the service assigned to the payment.
    /// </summary>
    public class Payment
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("paymentGuid")]
        public Guid PaymentGuid { get; set; }
    }

    /// <summary>
    /// Fields shared by shipment replies; Recipient and Sender are null when the JSON omits them,
    /// and absent amounts stay 0.
    /// </summary>
    public class ShipmentCommonModel
    {

        [JsonProperty("shipmentIdentifier")]
        public string? ShipmentIdentifier { get; set; }


        [JsonProperty("shippingServiceIdentifier")]
        public string? ShippingServiceIdentifier { get; set; }


        [JsonProperty("compensationAmount")]
        public double CompensationAmount { get; set; }


        [JsonProperty("cost")]
        public double Cost { get; set; }


        [JsonProperty("recipient")]
        public Recipient? Recipient { get; set; }


        [JsonProperty("sender")]
        public Sender? Sender { get; set; }
    }
}
