/*
 * Maps the JSON answer that lists in-flight redelivery options for one mail piece into classes
 * that Newtonsoft binds, with each property tied to its JSON key by JsonProperty.
 * RedeliveryInflightOptionsModel holds the mail piece. The mail piece in turn holds item details
 * with the original address, the dated option lists, the catalogue of option types, safe place
 * entries and the last request made. Nested objects and lists start non-null and strings start
 * empty, so a key missing from the JSON still reads without a null check; LastOptionRequest is the
 * exception and stays null when absent. InflightAddress is the only class with behaviour: it turns
 * its parts into one display string.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RedeliveryInflightOptionsModel
    {
        /// <summary>
        /// The mailPieces key maps to a single object here, not an array, so a JSON array in this
        /// place would not bind.
        /// </summary>
        [JsonProperty(PropertyName = "mailPieces")]
        public InflightMailPieces MailPieces { get; set; } = new InflightMailPieces();
    }

    public class InflightMailPieces
    {
        [JsonProperty(PropertyName = "mailPieceId")]
        public string MailPieceId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "details")]
        public InflightDetails Details { get; set; } = new InflightDetails();

        [JsonProperty(PropertyName = "datewiseOptions")]
        public List<InflightDatewiseOptions> DatewiseOptions { get; set; } = new List<InflightDatewiseOptions>();

        [JsonProperty(PropertyName = "optionTypes")]
        public List<InflightTypes> OptionTypes { get; set; } = new List<InflightTypes>();

        /// <summary>
        /// Unlike its sibling members this starts null, so code reading it must check for null
        /// before touching its option details, address or safe place.
        /// </summary>
        [JsonProperty(PropertyName = "lastOptionRequest")]
        public InflightLastOptionRequest LastOptionRequest { get; set; } = null;

        /// <summary>
        /// This is a list here, while InflightLastOptionRequest holds a single
        /// InflightSafeplaceDetails under the same key.
        /// </summary>
        [JsonProperty(PropertyName = "safePlaceDetails")]

        public List<InflightSafeplaceDetails> SafePlaceDetails { get; set; } = new List<InflightSafeplaceDetails>();
    }

    public class InflightLastOptionRequest
    {
        [JsonProperty(PropertyName = "optionDetails")]
        public InflightLastOptionDetails OptionDetails { get; set; } = new InflightLastOptionDetails();

        [JsonProperty(PropertyName = "address")]
        public InflightAddress Address { get; set; } = new InflightAddress();

        [JsonProperty(PropertyName = "safePlaceDetails")]
        public InflightSafeplaceDetails SafePlaceDetails { get; set; } = new InflightSafeplaceDetails();
    }

    public class InflightLastOptionDetails
    {
        /// <summary>
        /// The DateTime members have no initializer, so when the key is absent they keep
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "requestedDateTime")]
        public DateTime RequestedDateTime { get; set; }

        [JsonProperty(PropertyName = "requestedActionDateTime")]
        public DateTime RequestedActionDateTime { get; set; }

        [JsonProperty(PropertyName = "optionType")]
        public string OptionType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "updatedNotificationEmail")]
        public string UpdatedNotificationEmail { get; set; } = string.Empty;
    }

    public class InflightDetails
    {
        [JsonProperty(PropertyName = "uniqueItemId")]
        public string UniqueItemId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "oneDBarcode")]
        public string OneDBarcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "productName")]
        public string ProductName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "deliveryChangeProductGroup")]
        public string DeliveryChangeProductGroup { get; set; } = string.Empty;

        /// <summary>
        /// Kept as a raw string, unlike the DateTime members elsewhere in this file, so no date
        /// parsing happens when it is read.
        /// </summary>
        [JsonProperty(PropertyName = "predictedDeliveryDate")]
        public string PredictedDeliveryDate { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "originalNotificationEmail")]
        public string OriginalNotificationEmail { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "updatedNotificationEmail")]
        public string UpdatedNotificationEmail { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "originalAddress")]
        public InflightAddress OriginalAddress { get; set; } = new InflightAddress();

        [JsonProperty(PropertyName = "doDetails")]
        public InflightDodetails DoDetails { get; set; } = new InflightDodetails();
    }

    public class InflightAddress
    {
        [JsonProperty(PropertyName = "buildingName")]
        public string BuildingName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "buildingNumber")]
        public string BuildingNumber { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine1")]
        public string AddressLine1 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine2")]
        public string AddressLine2 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine3")]
        public string AddressLine3 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine4")]
        public string AddressLine4 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "addressLine5")]
        public string AddressLine5 { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "stateOrProvince")]
        public string StateOrProvince { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postTown")]
        public string PostTown { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "county")]
        public string County { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "postcode")]
        public string Postcode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "country")]
        public string Country { get; set; } = string.Empty;

        /// <summary>
        /// Collects each non-empty part in a fixed order, from building name through postcode, and
        /// hands the list to Utils.Utilities.GetListOfItemTypesForRedelivery, whose result is
        /// returned as is; Country is never added.
        /// </summary>
        public string GetAddressFormatted()
        {
            List<string> addressList = new List<string>();

            if (!string.IsNullOrEmpty(BuildingName))
            {
                addressList.Add(BuildingName);
            }
            if (!string.IsNullOrEmpty(BuildingNumber))
            {
                // Takes the text of AddressLine1 before its first space, or the whole line if it
                // has no space, to test whether the line already starts with the building number.
                string buildingNumberForDisplay = AddressLine1.IndexOf(" ", StringComparison.Ordinal) > -1 ? AddressLine1.Substring(0, AddressLine1.IndexOf(" ", StringComparison.Ordinal)) : AddressLine1;
                // The number is dropped when it would repeat. BuildingNumber "12" with
                // AddressLine1 "12 S" gives the prefix "12", so only "12 S" is added. With
                // AddressLine1 "S" the prefix is "S", so "12" is added before it. The comparison
                // is exact and case-sensitive.
                if (BuildingNumber != buildingNumberForDisplay)
                {
                    addressList.Add(BuildingNumber);
                }
            }
            if (!string.IsNullOrEmpty(AddressLine1))
            {
                addressList.Add(AddressLine1);
            }
            if (!string.IsNullOrEmpty(AddressLine2))
            {
                addressList.Add(AddressLine2);
            }
            if (!string.IsNullOrEmpty(AddressLine3))
            {
                addressList.Add(AddressLine3);
            }
            if (!string.IsNullOrEmpty(AddressLine4))
            {
                addressList.Add(AddressLine4);
            }
            if (!string.IsNullOrEmpty(AddressLine5))
            {
                addressList.Add(AddressLine5);
            }
            if (!string.IsNullOrEmpty(StateOrProvince))
            {
                addressList.Add(StateOrProvince);
            }
            if (!string.IsNullOrEmpty(PostTown))
            {
                addressList.Add(PostTown);
            }
            if (!string.IsNullOrEmpty(County))
            {
                addressList.Add(County);
            }
            if (!string.IsNullOrEmpty(Postcode))
            {
                addressList.Add(Postcode);
            }

            return Utils.Utilities.GetListOfItemTypesForRedelivery(addressList);
        }
    }

    public class InflightDodetails
    {
        /// <summary>
        /// An int, so an absent key reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "functionalLocationId")]
        public int FunctionalLocationId { get; set; }

        [JsonProperty(PropertyName = "siteId")]
        public string SiteId { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "routeBarcodeId")]
        public string RouteBarcodeId { get; set; } = string.Empty;
    }

    public class InflightDatewiseOptions
    {
        /// <summary>
        /// Each entry pairs one date with the option types listed for that date.
        /// </summary>
        [JsonProperty(PropertyName = "optDt")]
        public DateTime OptDt { get; set; }

        [JsonProperty(PropertyName = "option")]
        public List<InflightOption> Option { get; set; } = new List<InflightOption>();
    }

    public class InflightOption
    {
        [JsonProperty(PropertyName = "optionType")]
        public string OptionType { get; set; } = string.Empty;
    }

    public class InflightTypes
    {
        [JsonProperty(PropertyName = "optionType")]
        public string OptionType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionName")]
        public string OptionName { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionDescription")]
        public string OptionDescription { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionHelpText")]
        public string OptionHelpText { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionGroup")]
        public string OptionGroup { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionGroupDescription")]
        public string OptionGroupDescription { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "optionGroupHelpText")]
        public string OptionGroupHelpText { get; set; } = string.Empty;

        /// <summary>
        /// Reads as DateTime.MinValue when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "cutOffDateTime")]
        public DateTime CutOffDateTime { get; set; }
    }

    public class InflightSafeplaceDetails
    {
        /// <summary>
        /// Uses the same three keys as RIOptionsPostSafeplaceDetails.
        /// </summary>
        [JsonProperty(PropertyName = "locationCode")]
        public string LocationCode { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "locationText")]
        public string LocationText { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "additionalDetails")]
        public string AdditionalDetails { get; set; } = string.Empty;
    }
}
