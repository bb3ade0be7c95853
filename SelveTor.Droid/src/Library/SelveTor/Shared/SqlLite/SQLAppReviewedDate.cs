/*
 * Keeps one stored review date. Set changes the first record from GetItems, or inserts a record
 * when none exists. GetRecord returns that first record, or null when the table is empty.
 */
using Library.SelveTor.Portable.Models.SqlLite;

namespace Library.SelveTor.Shared.SqlLite
{
    public class SqlAppReviewedDate : SqlConnection<AppReviewedDateModel>
    {
        public void Set(DateTime value)
        {
            // Only the first record is read and changed. If several records existed, the rest
            // would stay as they are.
            AppReviewedDateModel shouldMenuBeShownRecord = GetItems().FirstOrDefault();
            if (shouldMenuBeShownRecord == null)
            {
                Insert(new AppReviewedDateModel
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

        public AppReviewedDateModel GetRecord()
        {
            AppReviewedDateModel dateRecord = GetItems().FirstOrDefault();
            return dateRecord ?? null;
        }
    }
}
