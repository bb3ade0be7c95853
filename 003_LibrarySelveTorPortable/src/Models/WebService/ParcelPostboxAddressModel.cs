namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of the parcel postbox address lookup by barcode.
    /// </summary>
    public class ParcelPostboxAddressModel
    {
    }
}
