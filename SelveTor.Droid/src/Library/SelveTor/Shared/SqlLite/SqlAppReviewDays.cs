/*
 * Holds a date and a temporary flag in the first row of its table. The first Set inserts the row
 * and later calls overwrite both fields; GetRecord returns that row, or null when the table is
 * empty.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using System;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlAppReviewDays : SqlConnection<AppReviewMinDaysModel>
	{
		public void Set(DateTime value, bool isTemporary)
		{
			var item = GetItems().FirstOrDefault();
			if (item == null)
			{
				Insert(new AppReviewMinDaysModel { Value = value, IsTemp = isTemporary });
			}
			else
			{
				item.Value = value;
				item.IsTemp = isTemporary;
				Update(item);
			}
		}

		public AppReviewMinDaysModel GetRecord()
		{
			var data = GetItems();
			
			if (data.Any()) 
				return data.FirstOrDefault();

			return null;
		}
	}
}
