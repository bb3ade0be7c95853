/*
 * Transaction request: a payor, with payment method, address and email, plus lists of collection
 * and shipment identifiers. No member has a default, so each one left unset stays null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TransactionsRequestModel
    {
        [JsonProperty("payor")]
        public Payor Payor { get; set; }

        [JsonProperty("collectionIdentifiers")]
        public List<string> CollectionIdentifiers { get; set; }

        [JsonProperty("shipmentIdentifiers")]
        public List<string> ShipmentIdentifiers { get; set; }
    }

    public class Payor
    {
        [JsonProperty("paymentMethod")]
        public string PaymentMethod { get; set; }

        [JsonProperty("address")]
        public TransactionAddress Address { get; set; }

        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }
    }

    /// <summary>
    /// Adds only a title to the shared address fields.
    /// </summary>
    public class TransactionAddress : AddressCommonModel
    {
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
