namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Response of the parcel postbox location lookup for proof of posting.
    /// </summary>
    public class ProofOfPostingModel
    {
    }
}
