/*
 * Maps a SQLite table whose rows pair an auto-incremented integer id with a remaining usage count.
 */
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("AnonDigitalMediaCounterModel")]
    public class AnonDigitalMediaCounterModel
    {
        public AnonDigitalMediaCounterModel()
        {
        }

        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public int UsagesRemaining { get; set; }
    }
}
