using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Content is stored as a blob. ResourceId has no index or uniqueness rule, so duplicate
    /// resource ids can coexist.
    /// </summary>
    [Table("AdvertImageModel")]
    public class AdvertImageModel
    {
        /// <summary>
        /// SQLite-net needs this parameterless constructor to materialise rows.
        /// </summary>
        public AdvertImageModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the resource id.
        /// </summary>
        public string ResourceId { get; set; }

        /// <summary>
        /// Gets or sets the image content.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
