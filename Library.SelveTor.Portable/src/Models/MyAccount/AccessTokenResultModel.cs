namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// The accessToken part of the access token reply. None of its fields is read, so it has no
    /// properties and any body is read into an empty object.
    /// </summary>
    public class AccessTokenResultModel
    {
    }
}
