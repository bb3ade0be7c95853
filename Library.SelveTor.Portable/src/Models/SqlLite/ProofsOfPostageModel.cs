using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// The compiler supplies the parameterless constructor SQLite-net needs. Strings default to
    /// empty, while PdfBytes defaults to null and is written as NULL. Nothing here links the PDF to
    /// the reference number beyond sharing a row.
    /// </summary>
    [Table("ProofsOfPostageModel")]
    public class ProofsOfPostageModel
    {
        /// <summary>
        /// Gets or sets the primary key for the item.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the reference number.
        /// </summary>
        public string ReferenceNumber { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the Parcel Post Box barcode.
        /// </summary>
        public string ParcelPostBoxBarcode { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the Parcel Post Box address.
        /// </summary>
        public string ParcelPostBoxAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the PDF bytes.
        /// </summary>
        public byte[] PdfBytes { get; set; } = null;
    }
}
