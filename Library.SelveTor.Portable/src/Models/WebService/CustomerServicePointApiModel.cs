/*
 * Deserialization graph for a delivery office looked up by postcode. It holds a status header, the
 * searched postcode, and one office with its details, business days, location details and
 * facilities. Strings default to empty, lists to empty and nested objects to new instances, so
 * missing keys leave none of these null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class CustomerServicePointApiModel
    {
        [JsonProperty(PropertyName = "header")]
        public CustomerServicePointHeader Header { get; set; } = new CustomerServicePointHeader();

        [JsonProperty(PropertyName = "searchedPostcode")]
        public string SearchedPostcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "deliveryOffice")]
        public CustomerServicePointDeliveryOffice DeliveryOffice = new CustomerServicePointDeliveryOffice();
    }

    public class CustomerServicePointHeader
    {
        /// <summary>
        /// StatusCode and ResponseDate stay raw strings; nothing here parses them.
        /// </summary>
        [JsonProperty(PropertyName = "statusCode")]
        public string StatusCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "responseDate")]
        public string ResponseDate { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "apiVersion")]
        public string ApiVersion { get; set; } = string.Empty;
    }

    public class CustomerServicePointDeliveryOffice
    {
        /// <summary>
        /// An absent id reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id { get; set; } = 0;

        [JsonProperty(PropertyName = "officeDetails")]
        public CustomerServicePointOfficeDetails OfficeDetails { get; set; } = new CustomerServicePointOfficeDetails();

        [JsonProperty(PropertyName = "businessDays")]
        public List<CustomerServicePointBusinessDay> BusinessDays { get; set; } = new List<CustomerServicePointBusinessDay>();

        [JsonProperty(PropertyName = "locationDetails")]
        public CustomerServicePointLocationDetails LocationDetails { get; set; } = new CustomerServicePointLocationDetails();

        [JsonProperty(PropertyName = "facilities")]
        public List<string> Facilities { get; set; } = new List<string>();
    }

    /// <summary>
    /// The office address arrives split across eight numbered lines plus a separate postcode.
    /// </summary>
    public class CustomerServicePointOfficeDetails
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address1")]
        public string Address1 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address2")]
        public string Address2 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address3")]
        public string Address3 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address4")]
        public string Address4 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address5")]
        public string Address5 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address6")]
        public string Address6 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address7")]
        public string Address7 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "address8")]
        public string Address8 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;
    }

    public class CustomerServicePointBusinessDay
    {
        [JsonProperty(PropertyName = "businessDay")]
        public string BusinessDay { get; set; } = string.Empty;

        /// <summary>
        /// Regular and seasonal times are kept in two separate lists of the same element type.
        /// Either list is empty when its key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "openingTimes")]
        public List<CustomerServicePointOpeningTime> OpeningTimes { get; set; } = new List<CustomerServicePointOpeningTime>();

        [JsonProperty(PropertyName = "seasonalOpeningTimes")]
        public List<CustomerServicePointOpeningTime> SeasonalOpeningTimes { get; set; } = new List<CustomerServicePointOpeningTime>();
    }
}
