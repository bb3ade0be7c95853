using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    /// <summary>
    /// Holds a single running count. It starts at 0, and nothing here bounds it.
    /// </summary>
    [Table("StoryCompletionModel")]
    public class StoryCompletionModel
    {
        public StoryCompletionModel()
        {
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the count of story completion.
        /// </summary>
        public int Count { get; set; }
    }
}
