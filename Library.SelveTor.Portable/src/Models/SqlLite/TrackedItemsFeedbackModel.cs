using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// MailPieceId is neither indexed nor unique, so one item can have several rows. Both dates are
    /// nullable, and null means not yet set.
    /// </summary>
    [Table("TrackedItemsFeedbackModel")]
    public class TrackedItemsFeedbackModel
    {
        /// <summary>
        /// Gets or sets the primary key for the item.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the mailPieceId.
        /// </summary>
        public string MailPieceId { get; set; }

        /// <summary>
        /// Gets or sets widget dialog next show date.
        /// </summary>
        public DateTime? FeedbackDialogNextShowDate { get; set; }

        /// <summary>
        /// Gets or sets the inserted date.
        /// </summary>
        public DateTime? InsertedDate { get; set; }
    }
}
