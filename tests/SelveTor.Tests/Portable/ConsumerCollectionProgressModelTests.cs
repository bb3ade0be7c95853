using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Xunit;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// The rules of the collection being booked or amended: when a booked one can no longer be changed, when a safe
    /// place is offered and how long the chosen days are held.
    /// </summary>
    public class ConsumerCollectionProgressModelTests
    {
        /// <summary>
        /// The cut-off counts from the start of the collection's day. A collection at 23:00 today
        /// has already passed it, tomorrow's has not, and no booked collection never has.
        /// </summary>
        [Theory]
        [InlineData(-1, true)]
        [InlineData(0, true)]
        [InlineData(1, false)]
        [InlineData(null, false)]
        public void BookedCollectionIsPastItsCutOffFromTheStartOfItsDay(int? daysFromToday, bool expected)
        {
            var model = new ConsumerCollectionProgressModel();
            if (daysFromToday.HasValue)
            {
                model.PaidCollection = new ConsumerCollectionsResponseModel { CollectionDateTime = DateTime.Today.AddDays(daysFromToday.Value).AddHours(23) };
            }

            Assert.Equal(expected, model.HasReachedCollectionCutOffTime());
        }

        /// <summary>
        /// Every item must be eligible, and an empty list does not qualify. Once a collection is
        /// booked, its own flag decides regardless of the items.
        /// </summary>
        [Theory]
        [InlineData(new[] { true, true }, null, true)]
        [InlineData(new[] { true, false }, null, false)]
        [InlineData(new bool[0], null, false)]
        [InlineData(new[] { false }, true, true)]
        [InlineData(new[] { true }, false, false)]
        public void SafePlaceIsOfferedWhenEveryItemMayBeLeftInOne(bool[] itemsEligible, bool? bookedEligible, bool expected)
        {
            var model = new ConsumerCollectionProgressModel();
            model.ConsumerCollectionsRequestModel.Items = itemsEligible.Select(x => new Item { IsEligibleForSafePlace = x }).ToList();
            if (bookedEligible.HasValue)
            {
                model.PaidCollection = new ConsumerCollectionsResponseModel { IsCollectionSafeplaceEligible = bookedEligible.Value };
            }

            Assert.Equal(expected, model.HasSafeplace());
        }

        [Theory]
        [InlineData(5, true)]
        [InlineData(-1, false)]
        [InlineData(null, false)]
        public void DaysAreHeldUntilTheReservationExpires(int? minutesLeft, bool expected)
        {
            var model = new ConsumerCollectionProgressModel();
            // Expiry is compared with UTC time. A null expiry means no timer is running.
            model.ConsumerCollectionsRequestModel.TimeslotReservationExpiryTime = minutesLeft.HasValue ? DateTime.UtcNow.AddMinutes(minutesLeft.Value) : null;

            Assert.Equal(expected, model.IsReservationTimerActive());
        }
    }
}
