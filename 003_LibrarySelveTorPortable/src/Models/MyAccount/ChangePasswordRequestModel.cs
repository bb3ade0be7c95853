namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the change-password request (PUT account/change-password).
    /// </summary>
    public class ChangePasswordRequestModel
    {
    }
}
