/*
 * Records which mail pieces have had a feedback prompt, setting the next time it may show to 14
 * days out on every insert or repeat call, and deletes rows 90 days after they were first
 * inserted.
 */
using System;
using System.Linq;
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// SqlTrackedItemsFeedback table 
    /// </summary>
    public class SqlTrackedItemsFeedback : SqlConnection<TrackedItemsFeedbackModel>
    {
        /// <summary>
        /// Days after InsertedDate at which a row expires.
        /// </summary>
        private readonly int ExpiryDay = 90;

        /// <summary>
        /// Inserts an Entry in the TrackedItemsFeedback table
        /// </summary>
        /// <param name="mailPieceId"></param>
        public void InsertOrUpdateEntry(string mailPieceId)
        {
            var existingItem = GetItems().FirstOrDefault(x => x.MailPieceId == mailPieceId);
            if (existingItem != null)
            {
                // Only the next show date moves; InsertedDate keeps its first value, so expiry
                // still counts from the first insert.
                existingItem.FeedbackDialogNextShowDate = DateTime.Now.AddDays(14);
                Update(existingItem);
            }
            else
            {
                base.Insert(new TrackedItemsFeedbackModel
                {
                    MailPieceId = mailPieceId,
                    InsertedDate = DateTime.Now,
                    FeedbackDialogNextShowDate = DateTime.Now.AddDays(14)
                });
            }
        }

        /// <summary>
        /// Gets an item by mailPieceId
        /// </summary>
        /// <returns></returns>
        public TrackedItemsFeedbackModel GetItemByMailPieceId(string mailpieceId) => GetItems().FirstOrDefault(x => x.MailPieceId == mailpieceId);

        /// <summary>
        /// Removes expired items from table
        /// </summary>
        public void RemoveExpiredItems()
        {
            // InsertedDate is nullable: for a null date the lifted comparison is false, so such
            // rows are never removed. A row inserted on day 0 is deleted by any run from day 90
            // on.
            foreach (var item in GetItems().Where(x => x.InsertedDate?.AddDays(ExpiryDay) <= DateTime.Now))
            {
                Delete(item);
            }
        }
    }
}
