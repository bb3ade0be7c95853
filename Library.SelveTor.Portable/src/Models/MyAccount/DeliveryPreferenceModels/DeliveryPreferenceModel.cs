using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels
{
    /// <summary>
    /// One delivery preference of the account, such as a safe place, a preferred neighbour or an
    /// accessibility need.
    /// </summary>
    public class DeliveryPreferenceModel
    {
        /// <summary>
        /// The account's id of a preference that is set, used in the delete URL.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// The kind of preference, e.g. accessibility needs.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// The preference within its kind, e.g. safe place or preferred neighbour.
        /// </summary>
        [JsonProperty(PropertyName = "subtype")]
        public string Subtype { get; set; }

        /// <summary>
        /// The chosen value, shown as the preference's description.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// The customer's instructions for finding a safe place.
        /// </summary>
        [JsonProperty(PropertyName = "instructions")]
        public string Instructions { get; set; }

        /// <summary>
        /// When the customer agreed to the preference; blank while it is not set.
        /// </summary>
        [JsonProperty(PropertyName = "consentDate")]
        public string ConsentDate { get; set; }
    }
}
