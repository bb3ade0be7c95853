/*
 * Deserialization targets for the collection time-slot reply. The root wraps TaskSlots, which
 * holds one SlotDetails and a list of DatewiseSlot entries, each with an optional EstimatedWindow.
 * A separate four-string error shape sits alongside. Defaults of empty strings, new objects and
 * empty lists keep absent keys from reading as null, except EstimatedWindow.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Every field starts as an empty string, so a reply that omits a key still reads as "" rather
    /// than null.
    /// </summary>
    public class ConsumerCollectionsTimeSlotsApiError
    {
        [JsonProperty(PropertyName = "code")]
        public string ErrorCode  { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "description")]
        public string ErrorDescription { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "cause")]
        public string ErrorCause { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "resolution")]
        public string ErrorResolution { get; set; } = string.Empty;
    }

    public class ConsumerCollectionTimeSlotsResponseModel
    {
        [JsonProperty("taskSlots")]
        public TaskSlots TaskSlots { get; set; } = new TaskSlots();
    }

    public class TaskSlots
    {
        [JsonProperty("slotDetails")]
        public SlotDetails SlotDetails { get; set; } = new SlotDetails();
       
        [JsonProperty("datewiseSlots")]
        public List<DatewiseSlot> DatewiseSlots { get; set; } = new List<DatewiseSlot>();
    }

    public class DatewiseSlot
    {
        [JsonProperty("slotDate")]
        public DateTime SlotDate { get; set; } = new DateTime();

        [JsonProperty("estimatedWindow")]
        public EstimatedWindow EstimatedWindow { get; set; } = null;
    }

    public class EstimatedWindow
    {
        [JsonProperty("edwVisibility")]
        public int EdwVisibility { get; set; }

        [JsonProperty("startTime")]
        public string StartTime { get; set; } = string.Empty;

        [JsonProperty("endTime")]
        public string EndTime { get; set; } = string.Empty;
    }

    public class SlotDetails
    {
        [JsonProperty("itemCount")]
        public int ItemCount { get; set; }

        [JsonProperty("tokenIdExpiryTime")]
        public DateTime TokenIdExpiryTime { get; set; } = new DateTime();

        [JsonProperty("dps")]
        public string Dps { get; set; } = string.Empty;

        [JsonProperty("deliveryOfficeId")]
        public string DeliveryOfficeId { get; set; } = string.Empty;

        /// <summary>
        /// The JSON key tokenId lands here under a different name; TokenIdExpiryTime carries its
        /// expiry.
        /// </summary>
        [JsonProperty("tokenId")]
        public string TimeslotReservationId { get; set; } = string.Empty;
    }
}
