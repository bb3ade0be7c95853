namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The micro summary response has the summary shape: a list of MailPieces.
    /// </summary>
    public class TrackingMicroSummaryApiModel : TrackingSummaryApiModel
    {
    }
}
