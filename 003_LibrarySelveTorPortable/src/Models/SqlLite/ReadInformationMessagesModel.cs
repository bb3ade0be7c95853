using SQLite;

namespace Library.SelveTor.Portable.Models.SqlLite
{
    [Table("ReadInformationMessagesModel")]
    public class ReadInformationMessagesModel
    {
        public ReadInformationMessagesModel() { }


        /// <summary>
        /// No AutoIncrement, so the caller supplies the message id and a repeated insert clashes on
        /// the key.
        /// </summary>
        [PrimaryKey, Column("id")]
        public int Id { get; set; }
    }
}
