using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.AddressFind
{
    /// <summary>
    /// The address-find retrieve reply. Items starts empty, so a reply without items gives an empty
    /// list, not null.
    /// </summary>
    public class AddressFindRetrieveModel
    {
        public List<AddressModel> Items { get; set; } = new List<AddressModel>();
    }
}
