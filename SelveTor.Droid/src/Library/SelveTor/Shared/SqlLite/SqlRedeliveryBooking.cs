/*
 * Stores and reads redelivery booking records in SQLite, scoped to the "guid" keychain value.
 * Inserts stamp the current local time and that guid. Reads first delete the matching records that
 * are six months old or more, then return the remaining matching records newest first.
 */
using System;
using Android.Content;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
    public class SqlRedeliveryBooking : SqlConnection<RedeliveryBookingModel>
    {
        public void InsertEntry(Context context, string referenceNumber, string date, string itemNumber)
        {
            var keychainHelper = new KeyChainHelper();
            var guid = keychainHelper.GetKeyChainValue("guid").Key;

            var redelivery = new RedeliveryBookingModel
            {
                CreatedDateTime = DateTime.Now,
                Guid = guid,
                ReferenceNumber = referenceNumber,
                RedliveryDate = date,
                ItemNumber = itemNumber
            };

            Insert(redelivery);
        }

        public List<RedeliveryBookingModel> GetItemsOrdered(Context context)
        {
            var keychainHelper = new KeyChainHelper();
            var guid = keychainHelper.GetKeyChainValue("guid").Key;

            // cleanup
            DateTime sixMonthsAgo = DateTime.Now.AddMonths(-6);
            // Records whose Guid is null count as the current user's, both in this cleanup and in
            // the final query. A record created seven months ago is deleted; one created five
            // months ago is kept.
            var deleteitems = GetItems()?
                .Where(item => (item.Guid == guid || item.Guid == null) && item.CreatedDateTime <= sixMonthsAgo)?
                .OrderByDescending(item => item.CreatedDateTime)?
                .ToList();
            if (deleteitems != null)
            foreach (var item in deleteitems)
            {
                // Deletion finishes before GetItems is queried again, so the returned list leaves
                // out the removed records.
                Delete(item);
            }
            // Get and return all items
            List<RedeliveryBookingModel> items = GetItems()
                .Where(item => item.Guid == guid || item.Guid == null)
                .OrderByDescending(item => item.CreatedDateTime).ToList();
            // Returned newest first by CreatedDateTime; the list is empty when no records match.
            return items;
        }
    }
}
