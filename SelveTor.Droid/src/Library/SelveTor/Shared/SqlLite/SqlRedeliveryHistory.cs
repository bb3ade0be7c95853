using System;
using System.Collections.Generic;
using Android.Content;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Shared.Encryption;
using System.Linq;
using Microsoft.AppCenter.Analytics;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// History of redelivery requests per device guid, capped at 30 entries and to the last 365
    /// days.
    /// </summary>
    public class SqlRedeliveryHistory : SqlConnection<RedeliveryHistoryModel>
    {
		readonly Int32 MaximumNumberOfSavedItems = 30;

		public SqlRedeliveryHistory() { }

		public void InsertEntry(Context context, string referenceNumber, string date, string address, string itemNumber, string emailAddress = null, string redeliveryWhereType = null)
		{
			var keyValueModel = new KeyChainHelper().GetKeyChainValue("guid");

			string guid = keyValueModel.Key;

			Insert(new RedeliveryHistoryModel
			{

				TimeStamp = DateTime.Now,
				Guid = guid,
				ReferenceNumber = referenceNumber,
				Date = date,
				Address = address,
				ItemNumber = itemNumber,
				EmailAddress = emailAddress,
				RedeliveryWhereType = redeliveryWhereType
			});

			// Ordered newest first, so Last() is the oldest entry; only one is removed per insert,
			// which keeps the count at 30 once it is reached.
			List<RedeliveryHistoryModel> list = GetItemsOrdered(context);

			if (list.Count > MaximumNumberOfSavedItems)
			{
				// Delete the Last item as there is a limit of MaximumNumberOfSavedItems
				Delete(list.Last());
			}
		}

		public List<RedeliveryHistoryModel> GetItemsOrdered(Context context)
		{
			string guid = new KeyChainHelper().GetKeyChainValue("guid").Key;

			// Entries with no guid (a guest's, which read back as empty) are treated as belonging
			// to the current device both when pruning and when listing.
			var twelveMonthsAgo = DateTime.Now.AddDays(-365);
			// Deleting items older than 12 months
			GetItems()?.Where(item => (item.Guid == guid || string.IsNullOrEmpty(item.Guid)) && item.TimeStamp <= twelveMonthsAgo).OrderByDescending(item => item.TimeStamp).ToList()?.ForEach(item => Delete(item));

			List<RedeliveryHistoryModel> list = GetItems()?.Where(item => item.Guid == guid || string.IsNullOrEmpty(item.Guid)).OrderByDescending(item => item.TimeStamp)?.ToList();

			return list;
		}

		public void DeleteSqlLiteItem(int id)
		{
			// Throws if two rows share the id; Delete then runs only when one row matches.
			RedeliveryHistoryModel sqlModel = GetItems()?.SingleOrDefault(x => x.Id == id);

			if (sqlModel != null)
			{
				Delete(sqlModel);
			}
		}
	}
}
