/*
 * SQLite row that tracks login attempts per email, with a countdown of attempts left and the time
 * of the most recent attempt.
 */
using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("LoginAttemptModel")]
    public class LoginAttemptModel
    {
        public LoginAttemptModel() { }

        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public string? Email { get; set; }

        public int RemainingAttemptsCounter { get; set; }

        public DateTime LastAttemptDate { get; set; }


        /// <summary>
        /// Static, so it is not a table column; it supplies the Email column name for query text.
        /// </summary>
        public static string EmailColumnName = "Email";
    }
}
