namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Body of a mail piece unsubscription. The mail piece is named in the URL, so the body is the
    /// empty object {}.
    /// </summary>
    public class AzureUnsubscribeMailPieceRequestModel
    {
    }
}
