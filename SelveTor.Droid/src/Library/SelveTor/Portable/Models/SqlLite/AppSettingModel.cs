using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// One setting of one user: the value is kept as text with the name of its type ("String",
    /// "Int32" or "Bool").
    /// </summary>
    [Table("AppSettingModel")]
    public class AppSettingModel
    {
        public AppSettingModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the hash of the user the setting belongs to.
        /// </summary>
        public string UserHash { get; set; }

        public string Value { get; set; }

        public string Type { get; set; }
    }
}
