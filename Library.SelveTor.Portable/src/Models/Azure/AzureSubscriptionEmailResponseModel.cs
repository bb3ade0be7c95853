namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Reply to the e-mail subscription. It may be empty, and no field of it is read.
    /// </summary>
    public class AzureSubscriptionEmailResponseModel
    {
    }
}
