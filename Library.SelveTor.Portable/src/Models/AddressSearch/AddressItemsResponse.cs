using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.AddressSearch
{
    /// <summary>
    /// The address search (find) reply. Items starts empty, so a reply without items gives an
    /// empty list, not null.
    /// </summary>
    public class AddressItemsResponse
    {
        public List<AddressSummaryModel> Items { get; set; } = new List<AddressSummaryModel>();
    }

    /// <summary>
    /// One search result: a single address, or a group of addresses whose Id is searched again to
    /// list them. Values are kept exactly as sent, so Description may be null.
    /// </summary>
    public class AddressSummaryModel
    {
        public string Id { get; set; }

        /// <summary>
        /// "Address" for a single address; any other value marks a group.
        /// </summary>
        public string Type { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// For a group, the count of addresses after the last hyphen, e.g. "High St - 12
        /// Addresses". A failed search carries its message here.
        /// </summary>
        public string Description { get; set; }
    }
}
