namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Reply shared by the change-password and delete-account requests. None of its fields is read,
    /// so any body is read into an empty object.
    /// </summary>
    public class DeleteAccountAndChangePasswordResponseModel
    {
    }
}
