namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the delete-account request, sent with the DELETE.
    /// </summary>
    public class DeleteAccountRequestModel
    {
    }
}
