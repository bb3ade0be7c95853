/*
 * Returns true when two slots share a date and an equal estimated window; a null other slot gives
 * false, and the receiver must be non-null.
 */
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Portable.Extensions
{
    public static class DatewiseSlotsExtensions
    {
        public static bool IsSameDatewiseSlot(this DatewiseSlot thisModel, DatewiseSlot otherModel)
        {
            return thisModel.SlotDate.Equals(otherModel?.SlotDate) && thisModel.EstimatedWindow.IsSameEstimatedWindow(otherModel?.EstimatedWindow);
        }
    }
}
