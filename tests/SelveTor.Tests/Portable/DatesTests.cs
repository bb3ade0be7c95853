using Library.SelveTor.Portable.Extensions;
using Library.SelveTor.Portable.Models.WebService;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// When two collection slots count as the same.
    /// </summary>
    public class DatesTests
    {
        private static DatewiseSlot Slot(int day, string start = "09:00", string end = "12:00", int visibility = 1) => new DatewiseSlot
        {
            SlotDate = new DateTime(2024, 3, day),
            EstimatedWindow = start == null ? null : new EstimatedWindow { StartTime = start, EndTime = end, EdwVisibility = visibility }
        };

        /// <summary>
        /// Slots match only when the date, start, end and visibility are all the same. A null other
        /// slot never matches, and neither do two slots that both have no window.
        /// </summary>
        public static TheoryData<DatewiseSlot, DatewiseSlot, bool> SlotPairs => new()
        {
            { Slot(5), Slot(5), true },
            { Slot(5), Slot(6), false },
            { Slot(5), Slot(5, end: "13:00"), false },
            { Slot(5), Slot(5, visibility: 0), false },
            { Slot(5), null, false },
            { Slot(5, start: null), Slot(5, start: null), false },
        };

        [Theory]
        [MemberData(nameof(SlotPairs))]
        public void SlotsMatchOnDateAndTheWholeWindow(DatewiseSlot slot, DatewiseSlot other, bool expected)
        {
            Assert.Equal(expected, slot.IsSameDatewiseSlot(other));
        }
    }
}
