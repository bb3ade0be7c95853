/*
 * JSON model of a collection with sender, address, safe place details, items and a collection time
 * sent as UTC but read and written by code in local time.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.ConsumerCollection
{
    public class ConsumerCollectionsCommonModel
    {
        /// <summary>
        /// Creates the list and two detail objects so callers can fill them at once;
        /// SafePlaceDetails starts null.
        /// </summary>
        public ConsumerCollectionsCommonModel()
        {
            Items = new List<Item>();
            SenderDetails = new SenderDetails();
            Address = new Address();
        }

        public string TimeslotReservationId { get; set; }

        public SenderDetails SenderDetails { get; set; }

        public Address Address { get; set; }

        public SafePlaceDetails SafePlaceDetails { get; set; }

        public string AnimalHazardDetails { get; set; }

        public List<Item> Items { get; set; }
        /// <summary>
        /// Not serialized; setting it converts to UTC, so a local 10:00 in a UTC+1 zone is stored
        /// as 09:00.
        /// </summary>
        [JsonIgnore]
        public DateTime CollectionDateTime
        {
            get
            {
                return CollectionDateTimeUTC.ToLocalTime();
            }
            set
            {
                CollectionDateTimeUTC = value.ToUniversalTime();
            }
        }

        [JsonProperty("collectionDateTime")]
        public DateTime CollectionDateTimeUTC { get; set; }
    }
}
