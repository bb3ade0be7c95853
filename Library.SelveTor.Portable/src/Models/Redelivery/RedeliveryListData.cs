using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.Redelivery
{
    /// <summary>
    /// The fixed choices of the redelivery form. The item types are the names the form expects,
    /// the same names the redelivery request clears before each submit.
    /// </summary>
    public static class RedeliveryListData
    {
        public static readonly string SpecialDeliveryGuaranteed = "Special Delivery";
        public static readonly string SelveTorTracked = "RM Tracked";
        public static readonly string RecordedSignedFor = "Recorded Signed For";
        public static readonly string InternationalItem = "International Item";
        public static readonly string Letter = "Letter";
        public static readonly string Parcel = "Packet";
        public static readonly string PerishableItem = "Perishable Item";

        /// <summary>
        /// How many items the card may be for; the first, one item, is the default.
        /// </summary>
        public static readonly List<string> redeliveryNumberOfItems = new List<string>
        {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "10"
        };
    }
}
