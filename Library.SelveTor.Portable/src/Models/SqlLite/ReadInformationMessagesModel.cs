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

        /// <summary>
        /// The message stays hidden until this time; null when no reminder was asked for.
        /// </summary>
        public DateTime? RemindMeLaterDateTime { get; set; }

        public bool DontShowAgain { get; set; }

        public bool ReadInMessageCentre { get; set; }
    }
}
