/*
 * Maps a row of the NoTrackingAvailableModel SQLite table: reference number, error code, alias and
 * creation time, keyed by an id the database assigns on insert.
 */
using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("NoTrackingAvailableModel")]
    public class NoTrackingAvailableModel
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }
        public string ReferenceNumber { get; set; } = string.Empty;
        public DateTime DateCreated { get; set; }
        public string ErrorCode { get; set; } = string.Empty;
        public string Alias { get; set; } = string.Empty;
    }
}
