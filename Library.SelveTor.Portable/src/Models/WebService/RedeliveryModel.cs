/*
 * Keeps the redelivery booking that the user builds in one shared object: the original address, a
 * neighbour address, and the item, date and contact fields. It also formats either address for
 * display. Instance creates the object lazily under a static lock, and ClearInstance drops it so
 * the next read starts from defaults. Display strings are built by passing an accumulator through
 * GetCommaSeparatedAddressLine or GetSeparatedAddressLine once per part, so blank parts vanish and
 * separators appear only between kept parts. Before that, GetBuildingNumberStreet merges the
 * building number and street into one part.
 */
using System;
using Library.SelveTor.Portable.Utils;
using System.Collections.Generic;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class RedeliveryModel
    {
        /// <summary>
        /// Guards only the creation and clearing of instance; reads and writes of properties on the
        /// shared object are not locked.
        /// </summary>
        private static readonly object Lock = new object();
        private static RedeliveryModel instance;

        /// <summary>
        /// The booking the redelivery steps fill in, one screen after another. Created under the
        /// lock on first read, like the other journey progress models.
        /// </summary>
        public static RedeliveryModel Instance
        {
            get
            {
                lock (Lock)
                {
                    // Checked inside the lock so that two threads reading at once cannot each
                    // create a model and end up holding different objects.
                    if (instance == null)
                    {
                        instance = new RedeliveryModel();
                    }

                    return instance;
                }
            }
        }

        /// <summary>
        /// Starts a new booking; the next read of Instance gives an empty model.
        /// </summary>
        public static void ClearInstance()
        {
            lock (Lock)
            {
                instance = null;
            }
        }

        public string Name { get; set; } = string.Empty;

        public string AddressFlatNumber { get; set; } = string.Empty;

        public string AddressBuildingNumber { get; set; } = string.Empty;

        public string AddressBuildingName { get; set; } = string.Empty;

        public string AddressCompany { get; set; } = string.Empty;

        public string AddressStreet { get; set; } = string.Empty;

        public string AddressStreetTwo { get; set; } = string.Empty;

        public string AddressTown { get; set; } = string.Empty;

        public string AddressPostcode { get; set; } = string.Empty;

        public string ItemType { get; set; } = string.Empty;

        public string NumberOfItems { get; set; } = string.Empty;

        public string ItemNumber { get; set; } = string.Empty;

        public string AsapDate { get; set; } = string.Empty;

        public string PreferredDate { get; set; } = string.Empty;

        public string DisplayWhenToDeliverDate { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressFlatNumber { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressBuildingNumber { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressBuildingName { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressCompany { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressStreet { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressStreetTwo { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressTown { get; set; } = string.Empty;

        public string NeighbourRedeliveryAddressPostcode { get; set; } = string.Empty;

        public string EmailAddress { get; set; } = string.Empty;

        public string PhoneNumber { get; set; } = string.Empty;

        /// <summary>
        /// Has no initializer, so it is null, not empty, until set; the same holds for
        /// ItemTypeNameList, PostOfficeRedeliveryId and ItemTypeNameListDisplay.
        /// </summary>
        public string DateOnCardKeyValue { get; set; }

        public string RedeliveryAddress { get; set; } = string.Empty;

        public List<string> ItemTypeNameList { get; set; }

        /// <summary>
        /// An enum with no initializer starts at the value 0.
        /// </summary>
        public Enums.RedeliveryWhereType RedeliveryWhereType { get; set; }

        public string PostOfficeRedeliveryId { get; set; }

        public List<string> ItemTypeNameListDisplay { get; set; }

        /// <summary>
        /// Returns the original flat number when isOriginal is true, else the neighbour one, with
        /// no trimming or blank check; the line helpers skip blank values later.
        /// </summary>
        public string GetFlatNumberDisplay(bool isOriginal)
        {
            return isOriginal ? AddressFlatNumber : NeighbourRedeliveryAddressFlatNumber;
        }

        public string GetBuildingNumberStreet(bool isOriginal)
        {
            if (isOriginal)
            {
                // Joins number and street with one space only when both have visible text: "12"
                // and "S" give "12 S", a blank number gives "S", and a blank street gives "12".
                // When both are blank, the street value is returned as it is.
                return string.IsNullOrWhiteSpace(AddressBuildingNumber) ? AddressStreet : string.IsNullOrWhiteSpace(AddressStreet) ? AddressBuildingNumber : AddressBuildingNumber + " " + AddressStreet;
            }
            else
            {
                return string.IsNullOrWhiteSpace(NeighbourRedeliveryAddressBuildingNumber) ? NeighbourRedeliveryAddressStreet : string.IsNullOrWhiteSpace(NeighbourRedeliveryAddressStreet) ? NeighbourRedeliveryAddressBuildingNumber : NeighbourRedeliveryAddressBuildingNumber + " " + NeighbourRedeliveryAddressStreet;
            }

        }

        /// <summary>
        /// Order is company, flat, building name, number with street, second street line, town,
        /// then postcode. Parts "A", blank, "B" come out as "A, B", and all-blank parts give an
        /// empty string.
        /// </summary>
        public string GetOriginalAddressDisplay()
        {
            string result = string.Empty;
            result = GetCommaSeparatedAddressLine(result, AddressCompany);
            result = GetCommaSeparatedAddressLine(result, GetFlatNumberDisplay(true));
            result = GetCommaSeparatedAddressLine(result, AddressBuildingName);
            result = GetCommaSeparatedAddressLine(result, GetBuildingNumberStreet(true));
            result = GetCommaSeparatedAddressLine(result, AddressStreetTwo);
            result = GetCommaSeparatedAddressLine(result, AddressTown);
            result = GetCommaSeparatedAddressLine(result, AddressPostcode);

            return result;
        }

        /// <summary>
        /// Same order and rules as GetOriginalAddressDisplay, reading the neighbour fields instead.
        /// </summary>
        public string GetNeighborAddressDisplay()
        {
            string result = string.Empty;
            result = GetCommaSeparatedAddressLine(result, NeighbourRedeliveryAddressCompany);
            result = GetCommaSeparatedAddressLine(result, GetFlatNumberDisplay(false));
            result = GetCommaSeparatedAddressLine(result, NeighbourRedeliveryAddressBuildingName);
            result = GetCommaSeparatedAddressLine(result, GetBuildingNumberStreet(false));
            result = GetCommaSeparatedAddressLine(result, NeighbourRedeliveryAddressStreetTwo);
            result = GetCommaSeparatedAddressLine(result, NeighbourRedeliveryAddressTown);
            result = GetCommaSeparatedAddressLine(result, NeighbourRedeliveryAddressPostcode);

            return result;
        }

        /// <summary>
        /// Same parts and order as GetOriginalAddressDisplay, but joined by Environment.NewLine, so
        /// the line break is whatever the running platform uses.
        /// </summary>
        public string GetOriginalAddressDisplayNewLines()
        {
            string result = string.Empty;
            result = GetSeparatedAddressLine(result, AddressCompany);
            result = GetSeparatedAddressLine(result, GetFlatNumberDisplay(true));
            result = GetSeparatedAddressLine(result, AddressBuildingName);
            result = GetSeparatedAddressLine(result, GetBuildingNumberStreet(true));
            result = GetSeparatedAddressLine(result, AddressStreetTwo);
            result = GetSeparatedAddressLine(result, AddressTown);
            result = GetSeparatedAddressLine(result, AddressPostcode);

            return result;
        }

        private string GetCommaSeparatedAddressLine(string result, string addressLine)
        {
            // Null, empty or whitespace-only parts leave the accumulated text as it was.
            if (string.IsNullOrWhiteSpace(addressLine))
            {
                return result;
            }
            // A blank accumulator means this is the first kept part, so no leading comma is added.
            return string.IsNullOrWhiteSpace(result) ? addressLine : result + ", " + addressLine;
        }

        private string GetSeparatedAddressLine(string result, string addressLine)
        {
            if (string.IsNullOrWhiteSpace(addressLine))
            {
                return result;
            }
            // Same rule as the comma version, with a line break as the separator.
            return string.IsNullOrWhiteSpace(result) ? addressLine : result + Environment.NewLine + addressLine;
        }
    }

}
