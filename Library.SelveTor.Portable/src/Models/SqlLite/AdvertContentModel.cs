using SQLite;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.AppConfig;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// SQLite-net table: columns take the property names, except Id, which maps to "id". Renaming a
    /// property therefore renames its column. Rows inserted with Id 0 receive a new
    /// auto-incremented key. Enum columns hold their values, and the nullable enums allow NULL.
    /// </summary>
    [Table("AdvertContentModel")]
    public class AdvertContentModel
    {
        /// <summary>
        /// SQLite-net needs a parameterless constructor to build rows read back from the database.
        /// </summary>
        public AdvertContentModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the advert name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the text alignment.
        /// </summary>
        public AdvertContentAlignment TextAlignment { get; set; }

        /// <summary>
        /// Gets or sets the button alignment.
        /// </summary>
        public AdvertContentAlignment ButtonAlignment { get; set; }

        /// <summary>
        /// Gets or sets the logo alignment.
        /// </summary>
        public AdvertContentAlignment? LogoAlignment { get; set; }

        /// <summary>
        /// Gets or sets the advert type.
        /// </summary>
        public AdvertType AdvertType { get; set; }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        public string ButtonText { get; set; }

        /// <summary>
        /// Gets or sets the journey type.
        /// </summary>
        public JourneyType? JourneyType { get; set; }

        /// <summary>
        /// Gets or sets the link.
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the image id.
        /// </summary>
        public string ImageId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the advert online or not.
        /// </summary>
        public bool IsOnline { get; set; }

        /// <summary>
        /// Gets or sets the foreground color, format is ARGB, example '0xffffffff'.
        /// </summary>
        public string ForegroundColor { get; set; }

        /// <summary>
        /// Gets or sets the image resource name.
        /// </summary>
        public string ImageResourceName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the use image resource name or not.
        /// </summary>
        public bool UseLocalImageResource { get; set; }

        /// <summary>
        /// Gets or sets the gradient color.
        /// </summary>
        public string GradientColor { get; set; }

        /// <summary>
        /// Gets or sets the gradient position.
        /// </summary>
        public GradientPosition? GradientPosition { get; set; }
    }
}
