namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The hosted size guide file.
    /// </summary>
    public class RmHostedSizeGuide
    {
    }
}
