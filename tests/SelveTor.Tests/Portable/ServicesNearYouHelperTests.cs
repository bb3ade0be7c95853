using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.Errors;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.DropOff;
using Xunit;

namespace SelveTor.Tests.Portable
{
    public class ServicesNearYouHelperTests
    {
        /// <summary>
        /// These names are parsed as DayOfWeek, so they must stay in English. Their Monday-first
        /// order does not match DayOfWeek's numbers, where Sunday is 0.
        /// </summary>
        private static readonly string[] Weekdays = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

        /// <summary>
        /// Distance defaults to 1, so order matters only where a test gives one. A null facility is
        /// allowed.
        /// </summary>
        private static OfficeLocation Location(string id, string type, float distance = 1, params string[] facilities) => new OfficeLocation
        {
            BoxId = id,
            Type = type,
            LocationDetails = new Locationdetails { Distance = distance },
            Facilities = facilities.ToList()
        };

        /// <summary>
        /// A null opening time adds a day with no opening times at all. The location is returned so
        /// calls can be chained in initialisers.
        /// </summary>
        private static OfficeLocation WithDay(OfficeLocation location, string day, string opensAt, string closesAt)
        {
            location.BusinessDays.Add(new Businessday
            {
                BusinessDay = day,
                OpeningTimes = opensAt == null ? new List<Openingtime>() : new List<Openingtime> { new Openingtime { OpensAt = opensAt, ClosesAt = closesAt } }
            });
            return location;
        }

        private static string[] Ids(ServicesNearYouModel model) => model.OfficeLocations.Select(x => x.BoxId).ToArray();

        [Fact]
        public void LocationTypeFilterWorksOnACopy()
        {
            var model = new ServicesNearYouModel { OfficeLocations = { Location("po", "PO"), Location("do", "DO"), Location("pb", "PB") } };

            // ApplyFilter returns a new model; the one passed in keeps all three locations.
            var filtered = ServicesNearYouHelper.ApplyFilter(model, new ServicesNearYouFilterModel { locationType = ServicesNearYouLocationType.PostOffice });

            Assert.Equal(new[] { "po" }, Ids(filtered));
            Assert.Equal(3, model.OfficeLocations.Count);
        }

        [Fact]
        public void PostboxTypeFiltersApplyCollectionTimesButNotFacilities()
        {
            var model = new ServicesNearYouModel
            {
                OfficeLocations =
                {
                    WithDay(Location("ppb-sat", "PPB"), "Saturday", "", "12:00"),
                    WithDay(Location("ppb-weekdays", "PPB"), "Monday-Friday", "", "17:30"),
                    WithDay(Location("pb-sat", "PB"), "Saturday", "", "12:00"),
                }
            };
            // For parcel postboxes car parking is ignored, and only a "Saturday" day counts as a
            // Saturday collection, not "Monday-Friday".
            var filter = new ServicesNearYouFilterModel
            {
                locationType = ServicesNearYouLocationType.ParcelPostbox,
                isOnSiteCarParking = true,
                isCollectingOnSaturdays = true
            };

            Assert.Equal(new[] { "ppb-sat" }, Ids(ServicesNearYouHelper.ApplyFilter(model, filter)));
        }

        [Fact]
        public void FacilityFiltersMustAllMatch()
        {
            var model = new ServicesNearYouModel
            {
                OfficeLocations =
                {
                    Location("both", "PO", 1, "carParking", "disabledAccess"),
                    Location("parking", "PO", 1, "carParking"),
                    Location("access", "DO", 1, null, "disabledAccess"),
                }
            };

            var filtered = ServicesNearYouHelper.ApplyFilter(model, new ServicesNearYouFilterModel { isOnSiteCarParking = true, isDisabledAccess = true });

            Assert.Equal(new[] { "both" }, Ids(filtered));
        }

        [Theory]
        [InlineData("before9", new[] { "early-tue" })]
        [InlineData("after6", new[] { "late-mon" })]
        [InlineData("saturdays", new[] { "saturday" })]
        [InlineData("sundays", new[] { "sunday" })]
        [InlineData("saturdays+sundays", new[] { "saturday" })]
        public void OpeningFiltersUseWeekdaysAndTheFirstFlagSet(string flags, string[] expected)
        {
            var model = new ServicesNearYouModel
            {
                OfficeLocations =
                {
                    WithDay(Location("early-tue", "PO"), "Tuesday", "08:30", "17:00"),
                    WithDay(Location("late-mon", "PO"), "monday", "09:00", "18:30"),
                    WithDay(Location("saturday", "PO"), "Saturday", "07:00", "19:00"),
                    WithDay(Location("sunday", "PO"), "Sunday", "10:00", "16:00"),
                }
            };
            var filter = new ServicesNearYouFilterModel
            {
                isBefore9Am = flags == "before9",
                isAfter6pm = flags == "after6",
                isSaturdays = flags.Contains("saturdays"),
                isSundays = flags.Contains("sundays")
            };

            Assert.Equal(expected, Ids(ServicesNearYouHelper.ApplyFilter(model, filter)));
        }

        [Fact]
        public void CollectionFilterOnTheOfficePathDropsOfficesAndUnusableTimes()
        {
            // With no location type, the collection filter drops the office. Times of "00:00" or
            // unreadable times are not kept.
            var model = new ServicesNearYouModel
            {
                OfficeLocations =
                {
                    WithDay(Location("po", "PO"), "Saturday", "09:00", "12:30"),
                    WithDay(Location("pb", "PB"), "Saturday", "", "11:45"),
                    WithDay(Location("pb-midnight", "PB"), "Saturday", "", "00:00"),
                    WithDay(Location("pb-bad", "PB"), "Saturday", "", "noon"),
                }
            };

            var filtered = ServicesNearYouHelper.ApplyFilter(model, new ServicesNearYouFilterModel { isCollectingOnSaturdays = true });

            Assert.Equal(new[] { "pb" }, Ids(filtered));
        }

        [Fact]
        public void NearestTenOfficesComeFirstAndSetThePostboxRadius()
        {
            var model = new ServicesNearYouModel();
            // Offices 11 down to 1 sit at i/2 miles: office1 at 0.5, office10 at 5.0, office11 at
            // 5.5. The nearest ten are kept.
            for (var i = 11; i >= 1; i--)
            {
                model.OfficeLocations.Add(Location("office" + i, i % 2 == 0 ? "PO" : "DO", i / 2f));
            }
            // Postboxes are kept up to the tenth office's 5.0: pb-edge at exactly 5.0 stays,
            // pb-far at 5.5 goes, and the unknown "XX" type is dropped.
            model.OfficeLocations.Add(Location("pb-far", "PB", 5.5f));
            model.OfficeLocations.Add(Location("pb-edge", "PPB", 5f));
            model.OfficeLocations.Add(Location("pb-near", "PB", 0.1f));
            model.OfficeLocations.Add(Location("shop", "XX", 0.1f));

            var result = ServicesNearYouHelper.SortAndRemoveUnwantedLocationsUpTo10Results(model);

            // Postboxes follow the offices in the order they were added, not by distance.
            Assert.Equal(
                new[] { "office1", "office2", "office3", "office4", "office5", "office6", "office7", "office8", "office9", "office10", "pb-edge", "pb-near" },
                Ids(result));
        }

        [Fact]
        public void PostOfficeLunchBreakSplitsTheDayIntoTwoSessions()
        {
            var times = new List<Openingtime> { new Openingtime { OpensAt = "09:00", LunchStartsAt = "12:30", LunchEndsAt = "13:30", ClosesAt = "17:30" } };

            var sessions = ServicesNearYouHelper.GetOpeningTime("PO", times);

            Assert.Equal(new[] { "09:00", "12:30", "13:30", "17:30" }, new[] { sessions.open1, sessions.close1, sessions.open2, sessions.close2 });
        }

        [Fact]
        public void OfficeClosedTodayPointsToTheNextOpeningDay()
        {
            var today = DateTime.Now.DayOfWeek;
            var office = Location("po", "PO");
            foreach (var day in Weekdays)
            {
                // The days from today: 0 is today, 1 is tomorrow. The +7 keeps the value
                // non-negative before the modulus.
                var offset = ((int)Enum.Parse<DayOfWeek>(day) - (int)today + 7) % 7;
                // Closed today and tomorrow, open from the day after at a time that shows which day was found.
                var opens = offset < 2 ? null : $"0{offset}:15";
                WithDay(office, day, opens, "17:00");
            }

            var status = ServicesNearYouHelper.GetOpeningMessageAndTime(office);

            Assert.Equal(ServicesNearYouOpeningHoursType.Closed, status.locationType);
            Assert.Equal("Closed Now", status.message);
            // The first opening found is two days ahead, so its time is 02:15.
            Assert.Equal("re-opens at 02:15", status.time);
        }

        [Fact]
        public void ANextDayMarkedClosedIsPassedOverForTheNextOpening()
        {
            var today = DateTime.Now.DayOfWeek;
            var office = Location("po", "PO");
            foreach (var day in Weekdays)
            {
                var offset = ((int)Enum.Parse<DayOfWeek>(day) - (int)today + 7) % 7;
                // Today and tomorrow are marked closed as the service marks a closed day, then open from the day after.
                var opens = offset < 2 ? StringResource.closed : $"0{offset}:45";
                WithDay(office, day, opens, offset < 2 ? StringResource.closed : "17:00");
            }

            var status = ServicesNearYouHelper.GetOpeningMessageAndTime(office);

            Assert.Equal(ServicesNearYouOpeningHoursType.Closed, status.locationType);
            Assert.Equal("re-opens at 02:45", status.time);
        }

        [Theory]
        [InlineData("OLP1", "PB IB PP PPB DO PO")]
        [InlineData("TOLP24", "PB IB PP PPB DO")]
        [InlineData("SDOLP1PM", "DO PO")]
        public void AServicesDropOffPlacesAreOfTheTypesTheListShows(string service, string types)
        {
            // The sub-types are flattened in the mapper's order.
            var dropOffTypes = DropOffLocationMapper.GetShippingServiceInfo(service).Locations.SelectMany(x => x.SubTypes).ToArray();

            // The types are those of the places the list shows (a parcel postbox is "PPB" there).
            Assert.Equal(types.Split(' '), dropOffTypes);
        }

        [Fact]
        public void APositionIsAskedForWithDecimalPointsWhateverThePhonesLanguage()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // German uses a decimal comma; the address must still carry points.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.EndsWith("?postcode=EX1 1EZ&latitude=50.7236&longitude=-3.5275&type=1", ServicesNearYouUrl.GetUrl("EX1 1EZ", 50.7236, -3.5275));
            }
            finally
            {
                // CurrentCulture belongs to this thread, so it is put back for later tests.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData(HttpStatusCodeType.ResourceNotFound_404, "1428", nameof(StringResource.error_http_404_no_results_in_location))]
        [InlineData(HttpStatusCodeType.BadRequest_400, "1429", nameof(StringResource.error_http_400_invalid_postcode))]
        [InlineData(HttpStatusCodeType.NoStatus, "Addressy", nameof(StringResource.error_addressy))]
        public void TheServersAnswersForAPostcodeOrPositionWithoutPlacesGiveTheirOwnMessages(HttpStatusCodeType status, string code, string message)
        {
            // The error code, not only the HTTP status, picks the message.
            var error = TorvarelServicesNearYouError.Network.GetNetworkErrorModel(status, code);

            Assert.Equal(StringResource.ResourceManager.GetString(message), error.Message);
        }

        [Theory]
        [InlineData(30, ServicesNearYouOpeningHoursType.ClosesSoon, "Closes Soon", "at ")]
        [InlineData(180, ServicesNearYouOpeningHoursType.Open, "Open Now", "until ")]
        public void OfficeOpenTodayClosesSoonWithinTheLastHour(int minutesToClose, ServicesNearYouOpeningHoursType type, string message, string conjunction)
        {
            var now = DateTime.Now;
            // HH:mm drops the seconds, so the extra minute keeps the shown closing time at least
            // minutesToClose ahead of now.
            var close = now.AddMinutes(minutesToClose + 1);
            // The window must stay inside today for the office to be open now.
            if (close.Date != now.Date)
            {
                // Close to midnight the test returns without checking.
                return;
            }
            var closesAt = close.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            var office = Location("po", "PO");
            foreach (var day in Weekdays)
            {
                // Opening at midnight every day makes the office open now, whatever the day.
                WithDay(office, day, "00:00", closesAt);
            }

            var status = ServicesNearYouHelper.GetOpeningMessageAndTime(office);

            Assert.Equal(type, status.locationType);
            Assert.Equal(message, status.message);
            Assert.Equal(conjunction + closesAt, status.time);
        }
    }
}
