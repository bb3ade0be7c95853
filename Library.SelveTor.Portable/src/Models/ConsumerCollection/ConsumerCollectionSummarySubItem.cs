/*
 * Holds three text lines of a summary entry, each starting empty rather than null.
 */
namespace Library.SelveTor.Portable.Models.ConsumerCollection
{
    public class ConsumerCollectionSummarySubItem
    {
        public string Title { get; set; } = string.Empty;
        public string SubTitle { get; set; } = string.Empty;
        public string Body { get; set; } = string.Empty;
    }
}
