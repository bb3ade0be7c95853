/*
 * Compares two estimated windows field by field, so start time, end time and visibility must all
 * match.
 */
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Portable.Extensions
{
    public static class EstimatedWindowExtensions
    {
        public static bool IsSameEstimatedWindow(this EstimatedWindow thisModel, EstimatedWindow otherModel)
        {
            // Treats either side being null as different, so two null windows are not the same.
            if(thisModel == null || otherModel == null)
            {
                return false;
            }

            return  thisModel.StartTime == otherModel.StartTime &&
                    thisModel.EndTime == otherModel.EndTime &&
                    thisModel.EdwVisibility == otherModel.EdwVisibility;
        }
    }
}
