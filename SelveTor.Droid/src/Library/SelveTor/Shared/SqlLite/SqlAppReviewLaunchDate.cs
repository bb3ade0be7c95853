/*
 * Keeps one stored first-launch date for app review. Set updates the first record from GetItems,
 * or inserts a new record when there is none. GetRecord returns that first record, or null if
 * nothing is stored.
 */
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
    public class SqlAppReviewLaunchDate : SqlConnection<AppReviewFirstLaunchDateModel>
    {
        public void Set(DateTime value)
        {
            // Only the first item matters here, so a second stored record would never be read or
            // updated.
            AppReviewFirstLaunchDateModel shouldMenuBeShownRecord = GetItems().FirstOrDefault();
            if (shouldMenuBeShownRecord == null)
            {
                Insert(new AppReviewFirstLaunchDateModel
                {
                    Value = value
                });
            }
            else
            {
                shouldMenuBeShownRecord.Value = value;
                Update(shouldMenuBeShownRecord);
            }
        }

        public AppReviewFirstLaunchDateModel GetRecord()
        {
            AppReviewFirstLaunchDateModel dateRecord = GetItems().FirstOrDefault();
            return dateRecord ?? null;
        }
    }
}
