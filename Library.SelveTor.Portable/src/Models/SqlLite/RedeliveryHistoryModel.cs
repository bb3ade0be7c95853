using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("RedeliveryHistoryModel")]
    public class RedeliveryHistoryModel
    {
        /// <summary>
        /// Must match the ReferenceNumber property name, because SQLite-net uses that name as the
        /// column name.
        /// </summary>
        public const string ReferenceNumberColumnName = "ReferenceNumber";

        [PrimaryKey, AutoIncrement, Column("id")] public int Id { get; set; }

        public string Guid { get; set; } = string.Empty;

        public string ReferenceNumber { get; set; } = string.Empty;

        public string Date { get; set; } = string.Empty;

        public string Address { get; set; } = string.Empty;

        public string ItemNumber { get; set; } = string.Empty; 

        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        public DateTime TimeStamp { get; set; } = new DateTime();

        /// <summary>
        /// The e-mail given for the booking and the kind of place chosen, or null when not given.
        /// </summary>
        public string EmailAddress { get; set; }

        public string RedeliveryWhereType { get; set; }
    }
}
