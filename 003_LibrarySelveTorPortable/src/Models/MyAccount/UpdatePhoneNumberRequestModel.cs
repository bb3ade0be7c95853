namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the request that changes the account phone numbers.
    /// </summary>
    public class UpdatePhoneNumberRequestModel
    {
    }
}
