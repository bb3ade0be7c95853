namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Not a table: it has no Table attribute and no key. It mirrors VisitedMailPiecesTable, but
    /// holds EstimatedDelivery as an object where the table keeps only a string. It has no Id,
    /// DeleteDateTime or AddedDateTime. Both flags default to false.
    /// </summary>
    public class VisitedMailPieces
    {
        /// <summary>
        /// Gets or sets the mail piece id.
        /// </summary>
        public string MailPieceId { get; set; }

        /// <summary>
        /// Gets or sets the last visited datetime.
        /// </summary>
        public DateTime? LastVisitedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the last event date time.
        /// </summary>
        public DateTime? LastEventDateTime { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages alias.
        /// </summary>
        public string? Alias { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages estimated delivery dates.
        /// </summary>
        public MyTrackedItems.EstimatedDelivery? EstimatedDelivery { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages last event code.
        /// </summary>
        public string? LastEventCode { get; set; }

        /// <summary>
        /// Gets or sets the Mail packages status category.
        /// </summary>
        public string? StatusCategory { get; set; }

        /// <summary>
        /// Gets or sets the carrier short name.
        /// </summary>
        public string? CarrierShortName { get; set; }

        /// <summary>
        /// Gets or sets the postie alias name.
        /// </summary>
        public string? PostieAliasName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item being added is for the tracking history.
        /// </summary>
        public bool IsTrackingHistoryItem { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether the pending item events has been triggered.
        /// </summary>
        public bool HasPendingItemEventsBeenTriggered { get; set; } = false;
    }
}
