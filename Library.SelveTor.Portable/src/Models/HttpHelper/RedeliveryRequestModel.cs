using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.HttpHelper
{
    /// <summary>
    /// A redelivery to book: the item and name from the card, the date chosen and where the item
    /// goes (the card's address, a neighbour's or a post office), with the contact details for the
    /// confirmation.
    /// </summary>
    public class RedeliveryRequestModel
    {
        [JsonProperty(PropertyName = "itemNumber")]
        public string ItemNumber { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postCode")]
        public string Postcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "dateOnCard")]
        public string DateOnCard { get; set; } = string.Empty;

        /// <summary>
        /// The id of one of the dates the dates request gave.
        /// </summary>
        [JsonProperty(PropertyName = "redeliveryDateId")]
        public string RedeliveryDateId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "itemTypes")]
        public List<string> ItemTypes { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "redeliveryOption")]
        public Enums.RedeliveryWhereType RedeliveryOption { get; set; }

        /// <summary>
        /// Set only when the item goes to a neighbour.
        /// </summary>
        [JsonProperty(PropertyName = "redeliveryAddress")]
        public string RedeliveryAddress { get; set; } = string.Empty;

        /// <summary>
        /// Set only when the item goes to a post office.
        /// </summary>
        [JsonProperty(PropertyName = "postOfficeId")]
        public string PostOfficeId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; } = string.Empty;
    }
}
