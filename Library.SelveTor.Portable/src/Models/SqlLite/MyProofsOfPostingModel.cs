/*
 * SQLite row for one saved proof of posting: an identifying string, a name, the time it was saved
 * and optional image bytes.
 */
using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("MyProofsOfPostingModel")]
    public class MyProofsOfPostingModel
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        public string Guid { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public DateTime TimeStamp { get; set; }

        public byte[]? Image { get; set; }
    }
}
