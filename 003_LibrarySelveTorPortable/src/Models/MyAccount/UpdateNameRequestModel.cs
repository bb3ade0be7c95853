namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the request that changes the account holder's name.
    /// </summary>
    public class UpdateNameRequestModel
    {
    }
}
