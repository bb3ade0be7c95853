using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// The single row holding the time the user last reviewed the app.
    /// </summary>
    [Table("AppReviewedDateModel")]
    public class AppReviewedDateModel
    {
        public AppReviewedDateModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        public DateTime Value { get; set; }
    }
}
