using Android.Content;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Shared.Encryption;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// MyProofsOfPosting sqlite table
    /// </summary>
    public class SqlMyProofsOfPosting : SqlConnection<MyProofsOfPostingModel>
    {
        /// <summary>
        /// Cap on saved proofs per keychain guid; the oldest is dropped once the count passes this.
        /// </summary>
        private readonly int MaximunNumberOfSavedItems = 30;
        /// <summary>
        /// Inserts a new entry
        /// </summary>
        /// <param name="context"></param>
        /// <param name="name"></param>
        /// <param name="image"></param>
        public void InsertEntry(Context context, string name, byte[] image)
        {
            // Rows are tagged with the keychain guid so each user only sees and trims their own
            // proofs.
            string guid = new KeyChainHelper().GetKeyChainValue("guid").Key;

            Insert(new MyProofsOfPostingModel
            {
                TimeStamp = DateTime.Now,
                Guid = guid,
                Name = name,
                Image = image
            });

            // At most one row is removed per insert, so the cap holds only while every insert goes
            // through here; Last() is the oldest since the list is newest first.
            List<MyProofsOfPostingModel> itemOrdered = GetItemsOrdered(context);
            if (itemOrdered.Count > MaximunNumberOfSavedItems)
            {
                Delete(itemOrdered.Last());
            }
        }

        /// <summary>
        /// Gets an ordered list of items by visited date, newest first
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public List<MyProofsOfPostingModel> GetItemsOrdered(Context context)
        {
            // Must read the same "guid" key as InsertEntry, otherwise saved items would not be
            // found.
            string guid = new KeyChainHelper().GetKeyChainValue("guid").Key;

            return GetItems().Where(item => item.Guid == guid).OrderByDescending(item => item.TimeStamp).ToList();
        }
    }
}
