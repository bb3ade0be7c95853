/*
 * Keeps one row of app-update warning settings: Add inserts a copy of the model when the table is
 * empty, and otherwise writes the given model over the first row. Get returns that row or null,
 * and Delete clears the table.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
	public class SqlAppUpdatesSettings : SqlConnection<AppUpdatesSettingsModel>
	{
		public void Add(AppUpdatesSettingsModel model)
		{
			var item = GetItems().FirstOrDefault();
			if (item == null)
			{
				Insert(new AppUpdatesSettingsModel
				{
					ConfigVesion = model.ConfigVesion,
					WarningRepeatCount = model.WarningRepeatCount,
					WarningDate = model.WarningDate,
					WarningRepeatDelay = model.WarningRepeatDelay,
				});
			}
			else
			{
				// The incoming model replaces the stored row, keeping that row's id.
				model.Id = item.Id;
				// The caller's own object is passed to Update, so the caller sees its Id changed
				// after the call.
				item = model;

				Update(item);
			}
		}

		public AppUpdatesSettingsModel Get()
		{
			var data = GetItems();

			if (data.Any())
				return data.FirstOrDefault();

			return null;
		}

		public void Delete()
		{
			DeleteAll();
		}
	}
}
