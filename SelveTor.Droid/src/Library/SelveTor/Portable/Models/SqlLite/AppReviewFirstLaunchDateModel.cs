using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// The single row holding the time the app was first launched, counted from for the review prompt.
    /// </summary>
    [Table("AppReviewFirstLaunchDateModel")]
    public class AppReviewFirstLaunchDateModel
    {
        public AppReviewFirstLaunchDateModel()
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
