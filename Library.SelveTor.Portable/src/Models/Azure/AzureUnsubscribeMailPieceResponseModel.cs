namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Reply to a mail piece unsubscription. It may be empty, and no field of it is read.
    /// </summary>
    public class AzureUnsubscribeMailPieceResponseModel
    {
    }
}
