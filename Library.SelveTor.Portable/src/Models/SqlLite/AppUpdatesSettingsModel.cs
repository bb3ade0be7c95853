using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Stored counterpart of AppUpdateSettings. The column is named after ConfigVesion exactly as
    /// spelled, so renaming the property changes the column. WarningDate is DateTime.MinValue until
    /// set.
    /// </summary>
    [Table("AppUpdatesSettingsModel")]
    public class AppUpdatesSettingsModel
    {
        public AppUpdatesSettingsModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the config version.
        /// </summary>
        public int ConfigVesion { get; set; }

        /// <summary>
        /// Gets or sets the warning repeat count.
        /// </summary>
        public int WarningRepeatCount { get; set; }

        /// <summary>
        /// Gets or sets the warning date.
        /// </summary>
        public DateTime WarningDate { get; set; }

        /// <summary>
        /// Gets or sets the warning repeat delay.
        /// </summary>
        public int WarningRepeatDelay { get; set; }
    }
}
