using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Pairs a play counter with a token expiry time. TimesPlayed starts at 0, and nothing here
    /// resets it when the expiry passes.
    /// </summary>
    [Table("AnonArStampCount")]
    public class AnonArStampCount
    {
        /// <summary>
        /// Parameterless constructor required by SQLite-net.
        /// </summary>
        public AnonArStampCount()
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
        /// Gets or sets the times played count.
        /// </summary>
        public int TimesPlayed { get; set; }
    }
}
