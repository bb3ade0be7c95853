namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The "signature" object of a mail piece. The signature image itself is fetched separately
    /// as a TrackingSignatureApiModel.
    /// </summary>
    public class Signature
    {
    }
}
