/*
 * Request body for a send-an-item transaction: one payor and a list of shipments, each with a
 * recipient, a sender and packages. Every nested object, list and string starts with a non-null
 * default. A body built with only some fields set still serializes with empty strings, zeros and
 * empty objects, never nulls. SIMaxdimensions and SICost are standalone shapes that no other class
 * in this file refers to.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Size limits in millimetres, held as doubles so fractional values survive the round trip.
    /// </summary>
    public class SIMaxdimensions
    {
        [JsonProperty(PropertyName = "widthInMm")]
        public double WidthInMm { get; set; }
        [JsonProperty(PropertyName = "heightInMm")]
        public double HeightInMm { get; set; }
        [JsonProperty(PropertyName = "depthInMm")]
        public double DepthInMm { get; set; }
    }

    /// <summary>
    /// The compensation amount, cost and VAT cost, each held as a plain double with no currency
    /// field.
    /// </summary>
    public class SICost
    {
        [JsonProperty(PropertyName = "compensationAmount")]
        public double CompensationAmount { get; set; }
        [JsonProperty(PropertyName = "cost")]
        public double Cost { get; set; }
        [JsonProperty(PropertyName = "vatCost")]
        public double VatCost { get; set; }
    }

    /// <summary>
    /// Root object that is serialized as the request body; nested objects come from the defaults
    /// below.
    /// </summary>
    public class SendAnItemTransactionsBodyModel
    {
        [JsonProperty(PropertyName = "payor")]
        public SIPayor Payor { get; set; } = new SIPayor();
        [JsonProperty(PropertyName = "shipments")]
        public List<SIShipment> Shipments { get; set; } = new List<SIShipment>();
    }

    public class SIPayor
    {
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; } = string.Empty;
    }

    /// <summary>
    /// The shipment carries its own compensationAmount and cost, which default to zero.
    /// </summary>
    public class SIShipment
    {
        /// <summary>
        /// CreatedOn has no initializer, so an unset shipment sends the DateTime default value
        /// rather than the current time.
        /// </summary>
        [JsonProperty(PropertyName = "createdOn")]
        public DateTime CreatedOn { get; set; }
        [JsonProperty(PropertyName = "shippingServiceIdentifier")]
        public string ShippingServiceIdentifier { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "compensationAmount")]
        public double CompensationAmount { get; set; } = 0;
        [JsonProperty(PropertyName = "cost")]
        public double Cost { get; set; } = 0;
        [JsonProperty(PropertyName = "recipient")]
        public SIRecipient Recipient { get; set; } = new SIRecipient();
        [JsonProperty(PropertyName = "sender")]
        public SISender Sender { get; set; } = new SISender();
        [JsonProperty(PropertyName = "packages")]
        public List<SIPackage> Packages { get; set; } = new List<SIPackage>();
    }

    /// <summary>
    /// The recipient has a phone number, while the sender instead has the label-display flag.
    /// </summary>
    public class SIRecipient
    {
        [JsonProperty(PropertyName = "address")]
        public SIAddress Address { get; set; } = new SIAddress();
        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; } = string.Empty;
    }

    public class SISender
    {
        [JsonProperty(PropertyName = "address")]
        public SIAddress Address { get; set; } = new SIAddress();
        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; } = string.Empty;
        /// <summary>
        /// False by default, so the sender address is left off the label unless a caller sets it.
        /// </summary>
        [JsonProperty(PropertyName = "displayAddressOnLabel")]
        public bool DisplayAddressOnLabel { get; set; } = false;
    }

    /// <summary>
    /// Shared by sender and recipient. Several C# names differ from their JSON keys (Street maps to
    /// addressLine1, TownCity to city), so search by the JSON key when matching API fields.
    /// </summary>
    public class SIAddress
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "addressLine1")]
        public string Street { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "addressLine2")]
        public string StreetSecondary { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "addressLine3")]
        public string StreetTertiary { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "city")]
        public string TownCity { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;
        [JsonProperty(PropertyName = "countryCode")]
        public string CountryCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// Weight is an int of grams, so values above int.MaxValue cannot be represented.
    /// </summary>
    public class SIPackage
    {
        [JsonProperty(PropertyName = "weightInGrams")]
        public int WeightInGrams { get; set; } = 0;
        [JsonProperty(PropertyName = "packageFormatIdentifier")]
        public string PackageFormatIdentifier { get; set; } = string.Empty;
    }
}
