using System.Collections.Generic;
using Library.SelveTor.Portable.Models.AddressSearch;

namespace Library.SelveTor.Portable.Models.AddressFind
{
    /// <summary>
    /// The address-find retrieve reply: each address with its position and delivery point. Items
    /// starts empty, so a reply without items gives an empty list, not null.
    /// </summary>
    public class AddressFindRetrieveModel
    {
        public List<AddressDetailsItem> Items { get; set; } = new List<AddressDetailsItem>();
    }
}
