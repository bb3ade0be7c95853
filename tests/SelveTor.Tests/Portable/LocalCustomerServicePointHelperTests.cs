using Library.SelveTor.Portable.Models.MyInfo;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Xunit;

namespace SelveTor.Tests.Portable
{
    public class LocalCustomerServicePointHelperTests
    {
        /// <summary>
        /// Includes both holiday day names as well as the weekdays, so today has a matching entry
        /// whatever the run date.
        /// </summary>
        private static readonly string[] AllDayNames =
        {
            "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday",
            LocalCustomerServicePointHelper.ChristmasEve, LocalCustomerServicePointHelper.NewYearsEve
        };

        /// <summary>
        /// Zero minutes are dropped ("9 am"). A time that does not parse comes out as "12 am".
        /// </summary>
        [Theory]
        [InlineData("09:00", "9 am")]
        [InlineData("17:30", "5:30 pm")]
        [InlineData("half five", "12 am")]
        public void TimesAreShownInTwelveHourFormWithoutZeroMinutes(string time, string expected)
        {
            Assert.Equal(expected, LocalCustomerServicePointHelper.ConvertFromToTime(time, "HH:mm"));
        }

        [Fact]
        public void OpeningMessageUsesTodaysFirstPeriod()
        {
            var model = new CustomerServicePointModel
            {
                BusinessDays = AllDayNames.Select(day => new BusinessDay
                {
                    Day = day.ToUpperInvariant(),
                    OpeningTimes = new[]
                    {
                        new OpeningTime { OpensAt = "09:00", ClosesAt = "12:30" },
                        new OpeningTime { OpensAt = "13:30", ClosesAt = "17:00" }
                    }
                }).ToList()
            };

            // Only the first period of the day is used. The afternoon period is not shown.
            Assert.Equal("Open 9 am to 12:30 pm", LocalCustomerServicePointHelper.GetOpeningMessageAndTime(model));
        }

        [Fact]
        public void MapModelMarksDaysWithoutTimesClosed()
        {
            // The coordinate strings below are parsed as numbers, and that parsing depends on the
            // current culture.
            using var culture = new CultureScope();
            var model = new CustomerServicePointModel
            {
                OfficeDetails = new OfficeDetails { Name = "Leeds", AddressLine1 = "1 Park Row", Postcode = "LS1 1AA" },
                Facilities = new[] { "carParking" },
                BusinessDays = new[]
                {
                    new BusinessDay { Day = "Monday", OpeningTimes = new[] { new OpeningTime { OpensAt = "09:00", ClosesAt = "17:30" } } },
                    new BusinessDay { Day = "Sunday", OpeningTimes = new OpeningTime[0] },
                },
                LocationDetails = new LocationDetails { Latitude = "53.8", Longitude = "west", Distance = 1.25 }
            };

            var location = LocalCustomerServicePointHelper.LocalToServicesNearYouModel(model);

            Assert.Equal("DO", location.Type);
            Assert.Equal("1 Park Row", location.OfficeDetails.Address1);
            Assert.Equal(new[] { "carParking" }, location.Facilities);
            Assert.Equal("17:30", location.BusinessDays[0].OpeningTimes.Single().ClosesAt);
            var sunday = location.BusinessDays[1].OpeningTimes.Single();
            // A day with no opening times gets a single period with both ends set to the closed
            // text.
            Assert.Equal(StringResource.closed, sunday.OpensAt);
            Assert.Equal(StringResource.closed, sunday.ClosesAt);
            Assert.Equal(53.8, location.LocationDetails.Latitude);
            // A longitude that does not parse becomes 0, and the double distance comes back as a
            // float.
            Assert.Equal(0, location.LocationDetails.Longitude);
            Assert.Equal(1.25f, location.LocationDetails.Distance);
        }
    }
}
