using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// LastKnownLocation holds a RegistrationPath enum value. RegistrationDetails is a single
    /// string, so any structure inside it is up to the code writing it. DataExpiryDate is
    /// DateTime.MinValue until assigned.
    /// </summary>
    [Table("RegistrationTable")]
    public class RegistrationTable
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the data expiry date.
        /// </summary>
        public DateTime DataExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user has aborted registration or not.
        /// </summary>
        public bool HasAbortedRegistration { get; set; }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the user's registration details.
        /// </summary>
        public string RegistrationDetails { get; set; }

        /// <summary>
        /// Gets or sets the last known present location.
        /// </summary>
        public RegistrationPath LastKnownLocation { get; set; }
    }
}
