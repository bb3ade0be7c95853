using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Pairs a tracking counter with a token expiry time. TimesTracked starts at 0, and nothing
    /// here ties it to that expiry.
    /// </summary>
    [Table("AnonTrackingCount")]
    public class AnonTrackingCount
    {
        public AnonTrackingCount()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the token expiration time.
        /// </summary>
        public DateTime TokenExpirationTime { get; set; }

        /// <summary>
        /// Gets or sets the times tracked count.
        /// </summary>
        public int TimesTracked { get; set; }
    }
}
