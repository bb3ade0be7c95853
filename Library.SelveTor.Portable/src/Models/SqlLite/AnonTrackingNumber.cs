using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// One row per stored tracking number. Value has no uniqueness rule, so the same number can be
    /// stored twice. TokenExpirationTime defaults to DateTime.MinValue when unset.
    /// </summary>
    [Table("AnonTrackingNumber")]
    public class AnonTrackingNumber
    {
        public AnonTrackingNumber()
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
        /// Gets or sets the value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        public string ProductName { get; set; }
    }
}
