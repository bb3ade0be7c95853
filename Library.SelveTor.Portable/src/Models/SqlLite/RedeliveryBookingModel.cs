/*
 * An SQLite table row for a redelivery booking, holding an integer key, a guid, reference number,
 * item number, date string and creation time.
 */
using System;
using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite;

[Table("RedeliveryBookingModel")]
public class RedeliveryBookingModel
{

    /// <summary>
    /// SQLite fills Id on insert, so a new row can leave it at zero.
    /// </summary>
    [PrimaryKey]
    [AutoIncrement]
    [Column("id")]
    public int Id { get; set; }

    public string Guid { get; set; } = string.Empty;

    public string ReferenceNumber { get; set; } = string.Empty;

    public string RedliveryDate { get; set; } = string.Empty;


    public DateTime CreatedDateTime
    {
        get => _createdDateTime;
        set => _createdDateTime = value;
    }

    private DateTime _createdDateTime;


    public string ItemNumber {get;set;} = string.Empty;

    /// <summary>
    /// Matches the ReferenceNumber property name, since no Column attribute renames that column, so
    /// queries can name it.
    /// </summary>
    public const string ReferenceNumberColumnName = "ReferenceNumber";
}
