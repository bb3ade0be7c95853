using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// One item of a consignment's tracking result, with whom it is for.
    /// </summary>
    public class TrackingTorvevioAndPfwConsignmentsDetailsModel : TrackingTorvevioDetailsModel
    {
        [JsonProperty(PropertyName = "recipientName")]
        public string RecipientName { get; set; } = string.Empty;

        /// <summary>
        /// Not part of the reply: set once a redelivery of the item has been booked from the app,
        /// so it cannot be booked again.
        /// </summary>
        [JsonIgnore]
        public bool SqlRedeliveryFinished { get; set; }
    }
}
