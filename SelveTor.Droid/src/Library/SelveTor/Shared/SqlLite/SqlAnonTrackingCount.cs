/*
 * Keeps one tracking count tied to a token expiration time, kept in the first row of its table.
 * IncreaseCountByOne adds one while the same expiration time keeps arriving and starts again at 1
 * when it changes. GetTodayCount returns the count only while that expiration time is still in the
 * future, and null otherwise.
 */
using System;
using System.Linq;
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlAnonTrackingCount : SqlConnection<AnonTrackingCount>
	{
		public static int UsagesLeftForDisplayWarning = 2;

		public void IncreaseCountByOne(DateTime tokenExpirationTime)
		{
			var item = GetItems().FirstOrDefault();
			if (item == null)
			{
				var newItem = new AnonTrackingCount { TimesTracked = 1, TokenExpirationTime = tokenExpirationTime };
				Insert(newItem);
			}
			else
			{
				// Example: a stored count of 3 with expiry T becomes 4 when called with T, and 1
				// when called with any other time.
				if (item.TokenExpirationTime == tokenExpirationTime)
				{
					item.TimesTracked += 1;
					item.TokenExpirationTime = tokenExpirationTime;
				}
				else
				{
					item.TokenExpirationTime = tokenExpirationTime;
					item.TimesTracked = 1;
				}
				Update(item);
			}
		}

		public int? GetTodayCount()
		{
			var item = GetItems().FirstOrDefault();
			if (item != null && DateTime.Now < item.TokenExpirationTime)
			{
				return item.TimesTracked;
			}

			return null;
		}
	}
}
