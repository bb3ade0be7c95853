namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Reply to a mail piece subscription. It may be empty, and no field of it is read.
    /// </summary>
    public class AzureSubscribeMailPieceResponseModel
    {
    }
}
