namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Body of the e-mail subscription for the signed-in user, who is known from the access token,
    /// so the body is the empty object {}.
    /// </summary>
    public class AzureSubscriptionEmailRequestModel
    {
    }
}
