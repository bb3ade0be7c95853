/*
 * Tracking summary response: mailPieces maps to a list of MailPieces objects, empty by default.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingSummaryApiModel
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "mailPieces")]
        public List<MailPieces> MailPieces { get; set; } = new List<MailPieces>();
    }
}
