/*
 * Maps a row of the ParcelPostboxModel SQLite table, keyed by an id assigned on insert, with text
 * columns defaulting to empty and a PDF kept as bytes.
 */
using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("ParcelPostboxModel")]
    public class ParcelPostboxModel
    {
        [PrimaryKey, AutoIncrement, Column("id")] public int Id { get; set; }

        public string ReferenceNumber { get; set; } = string.Empty;

        public string Alias { get; set; } = string.Empty;

        /// <summary>
        /// Nullable, so a row may have no posting date.
        /// </summary>
        public DateTime? DatePosted { get; set; }

        public string ShippingServiceName { get; set; } = string.Empty;

        public string Barcode { get; set; } = string.Empty;

        public string Address { get; set; } = string.Empty;

        public byte[] Pdf { get; set; } = null;
        
    }
}
