namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Reply to an address update. None of its fields is read, so any body is read into an empty
    /// object.
    /// </summary>
    public class UpdateAddressResponseModel
    {
    }
}
