/*
 * JSON models for booking, updating and cancelling consumer collections, plus an extension that
 * checks safe-place data. Create and update responses share ConsumerCollectionsResponseModel,
 * which adds server-set ids, status and times to the common collection fields. Address strips
 * spaces from postcodes as they are set, so PostcodeDps and MakePostcodeDps join the postcode and
 * dps with no gap. HasCorrectValue accepts a safe place only if its code parses as an integer
 * found in a lookup table built once for the whole process.
 */
using System;
using System.Collections.Generic;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.Measurements;
using Library.SelveTor.Portable.Utils;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.ConsumerCollection
{
    /// <summary>
    /// Validation for safe-place choices, checked against a shared, read-only table of allowed
    /// codes.
    /// </summary>
    public static class SafeplaceDetailsHelper
    {
        /// <summary>
        /// Built once when the class is first used; if SafePlaceDetailsRange throws, each later use
        /// fails with TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<int, string> safePlaceRange = ConsumerCollectionsHelper.SafePlaceDetailsRange();

        /// <summary>
        /// Calling this on a null SafePlaceDetails throws NullReferenceException, because the
        /// property reads come first.
        /// </summary>
        public static bool HasCorrectValue(this SafePlaceDetails safePlaceDetails)
        {
            // Both strings must be non-empty and the code must parse: "05" parses to 5 and " 7" to
            // 7, because int.TryParse allows surrounding spaces by default, while "x1" fails and
            // returns false.
            if (
                !string.IsNullOrEmpty(safePlaceDetails.LocationCode) &&
                !string.IsNullOrEmpty(safePlaceDetails.LocationText) &&
                int.TryParse(safePlaceDetails.LocationCode, out int num)
                )
            {
                // Only the keys of the table count here; the text stored against each key is never
                // compared with LocationText.
                return safePlaceRange.ContainsKey(num);
            }
            return false;
        }
    }

    public class ConsumerCollectionsCreateCollectionResponseModel : ConsumerCollectionsResponseModel
    {
    }

    public class ConsumerCollectionsDeleteResponseModel
    {
        [JsonProperty("cancellationDetails")]
        public List<CancellationDetail>? CancellationDetails { get; set; }
    }

    public class CancellationDetail
    {
        [JsonProperty("collectionId")]
        public string? CollectionId { get; set; }

        [JsonProperty("status")]
        public string? Status { get; set; }

        [JsonProperty("errorMessage")]
        public string? ErrorMessage { get; set; }
    }

    /// <summary>
    /// TimeslotReservationExpiryTime has no JsonProperty name, so Newtonsoft writes it under the C#
    /// property name unless a contract resolver renames it.
    /// </summary>
    public class ConsumerCollectionsRequestModel : ConsumerCollectionsCommonModel
    {
        public DateTime? TimeslotReservationExpiryTime { get; set; }
    }

    public class SenderDetails
    {
        [JsonProperty("senderName")]
        public string? SenderName { get; set; }

        [JsonProperty("senderEmail")]
        public string? SenderEmail { get; set; }
    }

    /// <summary>
    /// Postal address sent to and received from the collections service in JSON.
    /// </summary>
    public class Address
    {
        private string? postcode;

        public Address()
        {
        }

        public Address(string AddressLine1, string AddressLine2, string AddressLine3, string PostTown, string Postcode, string Dps)
        {
            this.AddressLine1 = AddressLine1;
            this.AddressLine2 = AddressLine2;
            this.AddressLine3 = AddressLine3;
            this.PostTown = PostTown;
            this.Postcode = Postcode;
            this.Dps = Dps;
        }

        /// <summary>
        /// Strips spaces from the postcode given, not from this object's own, and appends dps:
        /// ("AB1 2CD", "1A") gives "AB12CD1A". A null postcode throws NullReferenceException.
        /// </summary>
        public string MakePostcodeDps(string postcode, string dps)
        {
            return $"{postcode.Replace(" ", string.Empty)}{dps}";
        }

        [JsonProperty("addressLine1")]
        public string? AddressLine1 { get; set; }

        [JsonProperty("addressLine2")]
        public string? AddressLine2 { get; set; }

        [JsonProperty("addressLine3")]
        public string? AddressLine3 { get; set; }

        [JsonProperty("postTown")]
        public string? PostTown { get; set; }

        [JsonProperty("postcode")]
        public string? Postcode
        {
            get { return postcode; }
            // Spaces are removed on every assignment, including JSON deserialization, so "AB1 2CD"
            // is stored as "AB12CD"; null is kept as null.
            set
            {
                postcode = value;
                if (postcode != null)
                {
                    postcode = value.Replace(" ", "");
                }
            }
        }

        [JsonProperty("dps")]
        public string? Dps { get; set; }

        [JsonProperty("county")]
        public string? County { get; set; }

        /// <summary>
        /// Empty when either part is null or empty, otherwise the postcode and dps joined, e.g.
        /// "AB12CD" and "1A" give "AB12CD1A"; it is excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public string PostcodeDps => (string.IsNullOrEmpty(Postcode) || string.IsNullOrEmpty(Dps)) ? string.Empty : $"{Postcode.Replace(" ", string.Empty)}{Dps}";
    }

    /// <summary>
    /// Both strings default to empty, so HasCorrectValue returns false for a new instance until
    /// both are set.
    /// </summary>
    public class SafePlaceDetails
    {
        public string LocationText { get; set; } = string.Empty;

        public string LocationCode { get; set; } = string.Empty;

        public SafePlaceDetails()
        {
        }

        public SafePlaceDetails(string LocationText, string LocationCode)
        {
            this.LocationText = LocationText;
            this.LocationCode = LocationCode;
        }
    }

    /// <summary>
    /// Parcel size in whole millimetres; like SafePlaceDetails, it serializes under its C# property
    /// names.
    /// </summary>
    public class Dimensions
    {
        public int WidthInMm { get; set; }

        public int HeightInMm { get; set; }

        public int DepthInMm { get; set; }
    }

    /// <summary>
    /// Fields the service sets on a collection; when a date key is missing, CreatedOn and
    /// LastModifiedOn stay DateTime.MinValue.
    /// </summary>
    public class ConsumerCollectionsResponseModel : ConsumerCollectionsCommonModel
    {
        [JsonProperty("collectionId")]
        public string? CollectionId { get; set; }

        [JsonProperty("collectionStatus")]
        public string? CollectionStatus { get; set; }

        [JsonProperty("createdOn")]
        public DateTime CreatedOn { get; set; }

        [JsonProperty("lastModifiedOn")]
        public DateTime LastModifiedOn { get; set; }

        [JsonProperty("isCollectionSafeplaceEligible")]
        public bool IsCollectionSafeplaceEligible { get; set; }
    }

    public class ConsumerCollectionsUpdateCollectionResponseModel : ConsumerCollectionsResponseModel
    {
    }
}
