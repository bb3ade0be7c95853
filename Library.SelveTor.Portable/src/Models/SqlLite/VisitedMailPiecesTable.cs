using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// MailPieceId has no uniqueness rule, so the same item may appear in several rows.
    /// EstimatedDelivery is kept only as the string EstimatedDeliveryBlobbed, not as date columns.
    /// AddedDateTime is DateTime.MinValue unless set before insert, and DeleteDateTime stays NULL
    /// until assigned.
    /// </summary>
    [Table("VisitedMailPiecesTable")]
    public class VisitedMailPiecesTable
    {
        /// <summary>
        /// Gets or sets the primary key for the item.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages item number.
        /// </summary>
        public string MailPieceId { get; set; }

        /// <summary>
        /// Gets or sets the last timestamp.
        /// </summary>
        public DateTime? LastVisitedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the last event date time.
        /// </summary>
        public DateTime? LastEventDateTime { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages alias.
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages last event code.
        /// </summary>
        public string LastEventCode { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages estimated delivery blobbed.
        /// </summary>
        public string EstimatedDeliveryBlobbed { get; set; }

        /// <summary>
        /// Gets or sets the tracked item status category.
        /// </summary>
        public string StatusCategory { get; set; }

        /// <summary>
        /// Gets or sets the carrier short name.
        /// </summary>
        public string? CarrierShortName { get; set; }

        /// <summary>
        /// Gets or sets the postie alias name.
        /// </summary>
        public string? PostieAliasName { get; set; }

        /// <summary>
        /// Gets or sets the delete date time value.
        /// </summary>
        public DateTime? DeleteDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the item was added date time.
        /// </summary>
        public DateTime AddedDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a tracking history item.
        /// </summary>
        public bool IsTrackingHistoryItem { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether the pending item events has been triggered.
        /// </summary>
        public bool HasPendingItemEventsBeenTriggered { get; set; } = false;
    }
}
