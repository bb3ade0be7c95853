/*
 * SQLite table row that records one tracking upload request for later handling, with request
 * details plus platform-specific error and retry data.
 */
using Library.SelveTor.Portable.Enums;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("FirebaseMessagingTrackingUploadModel")]
    public class FirebaseMessagingTrackingUploadModel
    {
        /// <summary>
        /// Auto-incremented key: leave it at 0 on insert and SQLite assigns the next id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public string? RequestMethod { get; set; }

        public string? UserId { get; set; }

        public string? MailPieceId { get; set; }

        public string? ProductName { get; set; }

        public HttpStatusCodeType AndroidNetworkErrorStatus;

        public string iOSNSUrlSession { get; set; } = string.Empty;

        /// <summary>
        /// Starts at 0 for a new row.
        /// </summary>
        public int iOSRetryCount { get; set; } = 0;
    }
}
