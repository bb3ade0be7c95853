/*
 * Wraps the mailPieces object of a tracking events response, non-null by default.
 */
namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingEventsApiModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "mailPieces")]
        public MailPieces MailPieces { get; set; } = new MailPieces();
    }
}
