using Library.SelveTor.Portable.Models.PostcodeAnywhere;

namespace Library.SelveTor.Portable.Models.AddressFind
{
    /// <summary>
    /// One full address from the address-find retrieve call. It is the same item as the direct
    /// retrieve model, so helpers written for that model, such as GetAddressLine1, take it too;
    /// this adds the fields only the address-find callers read.
    /// </summary>
    public class AddressModel : PostcodeAnywhereRetrieveModel
    {
        /// <summary>
        /// The lookup id of this address.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        public string Line2 { get; set; } = string.Empty;
        public string Line3 { get; set; } = string.Empty;

        /// <summary>
        /// The county.
        /// </summary>
        public string Province { get; set; } = string.Empty;

        /// <summary>
        /// The first extra field asked for, in the order of the AddressFindFieldFormat list; with
        /// PAFDeliveryPointSuffix that is the DPS.
        /// </summary>
        public string Field1 { get; set; } = string.Empty;
    }
}
