/*
 * Maps a SQLite table storing an integer count of usages remaining, under an auto-incremented
 * primary key.
 */
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("AnonStampValidateCounterModel")]
    public class AnonStampValidateCounterModel
    {
        public AnonStampValidateCounterModel()
        {
        }

        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public int UsagesRemaining { get; set; }
    }
}
