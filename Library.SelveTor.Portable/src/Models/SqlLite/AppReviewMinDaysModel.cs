using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Value is a date and time, not a count of days. IsTemp flags a provisional value, and nothing
    /// here limits how many rows exist.
    /// </summary>
    [Table("AppReviewMinDaysModel")]
    public class AppReviewMinDaysModel
    {
        public AppReviewMinDaysModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the min days before review date time.
        /// </summary>
        public DateTime Value { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is temp value.
        /// </summary>
        public bool IsTemp { get; set; }
    }
}
