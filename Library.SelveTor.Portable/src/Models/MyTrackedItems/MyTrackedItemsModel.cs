using Library.SelveTor.Portable.Models.WebService;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyTrackedItems
{
    /// <summary>
    /// TotalRecords is set independently of Mailpieces, and nothing here keeps it equal to their
    /// count. Mailpieces defaults to an empty list when the key is absent.
    /// </summary>
    public class MyTrackedItemsModel
    {
        /// <summary>
        /// Gets or sets the number of total records.
        /// </summary>
        [JsonPropertyName("totalRecords")]
        public int TotalRecords { get; set; }

        /// <summary>
        /// Gets or sets the mail pieces.
        /// </summary>
        [JsonPropertyName("mailPieces")]
        public IEnumerable<MailPieces> Mailpieces { get; set; } = new List<MailPieces>();
    }
}
