namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// The account details, returned by the details request and by the name change. None of its
    /// fields is read yet, so any body is read into an empty object.
    /// </summary>
    public class UserDetailsResponseModel
    {
    }
}
