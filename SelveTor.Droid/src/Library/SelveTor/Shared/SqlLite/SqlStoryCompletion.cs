/*
 * Stores one integer count in the first row of its table, inserting it on the first Set and
 * overwriting it later. GetRecord returns null, not zero, when no count has been stored.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlStoryCompletion : SqlConnection<StoryCompletionModel>
	{
		public void Set(int value)
		{
			var item = GetItems().FirstOrDefault();
			if (item == null)
			{
				Insert(new StoryCompletionModel { Count = value });
			}
			else
			{
				item.Count = value;
				Update(item);
			}
		}

		public int? GetRecord()
		{
			var item = GetItems().FirstOrDefault();
			if (item != null)
			{
				return item.Count;
			}
			return null;
		}
	}
}
