/*
 * SQLite row holding a counter of searches left and the date that counter was last raised, so
 * callers can ration address searches.
 */
using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("PostcodeAnywhereModel")]
    public class PostcodeAnywhereModel
    {
        public PostcodeAnywhereModel() { }

        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public int RemainingSearchCounter { get; set; }

        public DateTime LastIncreaseDate { get; set; }
    }
}
