/*
 * Turns office-location data into what the services-near-you screens show: type labels, addresses,
 * distance and count text, today's opening or collection status, and filtered, trimmed result
 * lists. Locations are told apart by their Type code (DO, PO, PB, PPB, PP and others). Their hours
 * come as Businessday entries matched case-insensitively by label, where PB and PPB are looked up
 * under Monday-Friday on weekdays and a DO is looked up under its eve labels on 24 and 31
 * December. GetOpeningMessageAndTime, ApplyFilter and FilterCollectionTimes build on private
 * checks that read the first Openingtime of the matching day and compare HH:mm times with the
 * device clock, so results depend on when they are called. All members are static and share only
 * the label and type constants. The list methods replace or prune the OfficeLocations of the model
 * they are given, or of its clone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.iOS.JourneyServicesNearYou;

namespace Library.SelveTor.Portable.Utils
{
    public class ServicesNearYouHelper
    {
        /// <summary>
        /// Status messages for offices. ApplyFilter's open-now filter compares the message from
        /// GetOpeningMessageAndTime with OpenNowText and ClosesSoonText by value, so changing these
        /// texts changes which locations that filter keeps.
        /// </summary>
        static readonly string OpenNowText = "Open Now";
        static readonly string ClosesSoonText = "Closes Soon";
        static readonly string ClosedText = "Closed Now";

        /// <summary>
        /// Business-day labels, compared case-insensitively with Businessday.BusinessDay.
        /// MondayToFriday is the label that weekday lookups switch to for PB and PPB. The two eve
        /// labels are used only for DO locations on 24 and 31 December.
        /// </summary>
        static readonly string Saturday = "Saturday";
        static readonly string Sunday = "Sunday";
        static readonly string MondayToFriday = "Monday-Friday";
        static readonly string ChristmasEve = "Christmas Eve";
        static readonly string NewYearsEve = "New Years Eve";

        /// <summary>
        /// Prefixes put before a time in the status line: "until 17:30" while open, "at 17:30" when
        /// closing within an hour, and "re-opens at 09:00" when closed.
        /// </summary>
        static readonly string openConjunctionText = "until ";
        static readonly string closesSoonConjunctionText = "at ";
        static readonly string closedConjunctionText = "re-opens at ";

        /// <summary>
        /// Monday to Friday only, as DayOfWeek.ToString() spells them. This list is used both to
        /// map a weekday to the Monday-Friday label and as the set of days the 9am and 6pm checks
        /// scan, so weekends are never part of either.
        /// </summary>
        static readonly List<string> daysOfTheWeek = new List<string>() { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" };
        /// <summary>
        /// Type codes that SortAndRemoveUnwantedLocationsUpTo10Results treats as offices (sorted
        /// and capped) and as postboxes (kept within a radius). A location whose type is in neither
        /// array, such as "POS", is dropped there.
        /// </summary>
        static readonly string[] officeTypes = { "PO", "DO" };
        static readonly string[] postboxTypes = { "PB", "PPB", "PP" };

        /// <summary>
        /// Maps the Type code to a localised label. Only PB, PPB, PO and DO have one; any other
        /// code, including "PP" and "POS", gives an empty string. Matches are exact and
        /// case-sensitive.
        /// </summary>
        public static string GetOfficeTypeName(OfficeLocation office)
        {
            string officeType = string.Empty;
            if (IsPostbox(office.Type))
            {
                officeType = StringResource.postbox;
            }
            else if (IsParcelPostbox(office.Type))
            {
                officeType = StringResource.parcel_postbox;
            }
            else if (office.Type == "PO")
            {
                officeType = StringResource.post_office_r;
            }
            else if (office.Type == "DO")
            {
                officeType = StringResource.delivery_office;
            }
            return officeType;
        }

        /// <summary>
        /// Gets the largest LocationDetails.Distance in the list, which becomes the postbox search
        /// radius. Because the maximum starts at 0, negative distances never win. Example: 0.3, 1.2
        /// and 0.8 give 1.2.
        /// </summary>
        public static double GetFurthestDistanceLocation(List<OfficeLocation> offices)
        {
            double maxDistance = 0;
            foreach (OfficeLocation office in offices)
            {
                float currentDistance = office.LocationDetails.Distance;

                if (currentDistance > maxDistance)
                {
                    maxDistance = currentDistance;
                }

            }
            // An empty list, or one where every distance is 0 or less, falls back to 0.5, so the
            // radius is never zero.
            if (maxDistance == 0) {
                return 0.5D;
            }
            return maxDistance;
        }

        /// <summary>
        /// True when any day has at least one seasonal opening entry; a null SeasonalOpeningTimes
        /// counts as none. BusinessDays itself must not be null.
        /// </summary>
        public static bool HasSeasonalOpeningTimes(List<Businessday> BusinessDays)
        {
            foreach (Businessday businessDay in BusinessDays)
            {
                if (businessDay.SeasonalOpeningTimes != null && businessDay.SeasonalOpeningTimes.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares the label with StringResource.christmas_eve using ordinal, case-sensitive
        /// equality. The time checks below instead use the ChristmasEve constant and ignore case.
        /// </summary>
        public static bool HasChristmasEveOpeningTimes(List<Businessday> BusinessDays)
        {
            foreach (Businessday businessDay in BusinessDays)
            {
                if (businessDay.BusinessDay == StringResource.christmas_eve)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works like HasChristmasEveOpeningTimes, but matches StringResource.new_years_eve.
        /// </summary>
        public static bool HasNewYearsEveOpeningTimes(List<Businessday> BusinessDays)
        {
            foreach (Businessday businessDay in BusinessDays)
            {
                if (businessDay.BusinessDay == StringResource.new_years_eve)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A time of the schedule as the app shows it, "9:00 AM" for "09:00" or "09:00:00". A
        /// blank time gives an empty string, and a time that cannot be read is shown as sent.
        /// </summary>
        public static string SchedulerTimeFormat(string time)
        {
            // Null, empty and whitespace-only times all give an empty string rather than the
            // input.
            if (string.IsNullOrWhiteSpace(time))
            {
                return string.Empty;
            }

            // Only the trimmed copy is parsed; when parsing fails, the untrimmed original is
            // returned. "H:mm" accepts a one-digit hour such as "9:30". The result is formatted
            // with FormatJsonModel.timeFormat and the invariant culture, whatever the device
            // language is.
            return DateTime.TryParseExact(time.Trim(), new[] { "HH:mm", "HH:mm:ss", "H:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed)
                ? parsed.ToString(FormatJsonModel.timeFormat, CultureInfo.InvariantCulture)
                : time;
        }

        /// <summary>
        /// The first line of a location: its name, or for a location without one (a postbox) its
        /// first address line, or its postcode when even that is blank.
        /// </summary>
        public static string GetAddressOrName(OfficeLocation office, bool isListView)
        {
            // A null office or null OfficeDetails gives an empty string. The Postcode fallback can
            // itself be null or blank when both Address1 and Postcode are missing.
            var details = office?.OfficeDetails;
            if (details == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrWhiteSpace(details.Name))
            {
                return details.Name;
            }

            return string.IsNullOrWhiteSpace(details.Address1) ? details.Postcode : details.Address1;
        }

        /// <summary>
        /// The address under the first line: the full address of GetAddress, on one line joined
        /// with commas in the list, where each row has a single line.
        /// </summary>
        public static string GetShortAddress(OfficeLocation office, bool isListView)
        {
            if (office?.OfficeDetails == null)
            {
                return string.Empty;
            }

            // GetAddress separates parts with "\n", and the list view replaces each one with ", ".
            // So "1 High St\nTown\nAB1 2CD" becomes "1 High St, Town, AB1 2CD". For PB and PPB,
            // GetAddress gives only the postcode.
            var address = GetAddress(office) ?? string.Empty;
            return isListView ? address.Replace("\n", ", ") : address;
        }

        /// <summary>
        /// Post offices ("PO") and post office shops ("POS"), whose hours may have a lunch break.
        /// </summary>
        public static bool IsPostOfficeAndRMShop(string officeLocationType)
        {
            return officeLocationType == "PO" || officeLocationType == "POS";
        }

        /// <summary>
        /// Today's and tomorrow's opening sessions, in that order. TodayCount is how many sessions
        /// each day has, so a day without any counts as closed.
        /// </summary>
        public static ServicesNearYouOpeningTimesModel[] GetOpeningTimesTodayTomorrow(OfficeLocation office)
        {
            // Index 0 is today and index 1 is tomorrow. GetDay gives the English weekday name, or
            // for a DO on 24 or 31 December the eve label, so a delivery office shows its holiday
            // entry on those dates.
            var days = new ServicesNearYouOpeningTimesModel[2];
            for (var offset = 0; offset < days.Length; offset++)
            {
                var day = GetDay(office?.Type, offset);
                // The first case-insensitive label match wins. A missing day leaves businessDay
                // null, and GetOpeningTime then receives a null list and returns an empty model. A
                // day whose BusinessDay label is null throws here.
                var businessDay = office?.BusinessDays?.FirstOrDefault(bd => bd.BusinessDay.Equals(day, StringComparison.InvariantCultureIgnoreCase));
                // GetOpeningTime fills sessions only for DO and PO, so any other type gets a model
                // with no sessions for both days. The regular OpeningTimes are used here, never
                // the seasonal list.
                var openingTime = GetOpeningTime(office?.Type, businessDay?.OpeningTimes);
                // Counts the non-blank start times. Example: a PO entry of 09:00-17:30 with lunch
                // 12:30-13:30 sets open1 and open2, giving 2; a day with no entry gives 0.
                openingTime.TodayCount = new[] { openingTime.open1, openingTime.open2, openingTime.open3 }.Count(open => !string.IsNullOrWhiteSpace(open));
                days[offset] = openingTime;
            }

            return days;
        }

        public static string GetAddress(OfficeLocation officeLocation)
        {
            // PB and PPB show just the postcode. PP is not covered by this check, so it goes
            // through the full address below.
            if (IsParcelPostboxOrPostbox(officeLocation.Type))
            {
                return officeLocation.OfficeDetails.Postcode;
            }

            string address1 = officeLocation.OfficeDetails.Address1;
            string address2 = officeLocation.OfficeDetails.Address2;
            string address3 = officeLocation.OfficeDetails.Address3;
            string address4 = officeLocation.OfficeDetails.Address4;
            string address5 = officeLocation.OfficeDetails.Address5;
            string county = officeLocation.OfficeDetails.County;
            string town = officeLocation.OfficeDetails.Town;
            string postCode = officeLocation.OfficeDetails.Postcode;

            // Address1 is taken as it is. If it is blank, the first non-blank later part replaces
            // it instead of following a newline, so the address never starts with an empty line.
            string addressFormatted = address1;

            // Each part is added only when non-blank, in the order Address1-5, County, Town,
            // Postcode. Example: "1 High St", a blank Address2, County "Kent", Town "Ashford" and
            // "AB1 2CD" give "1 High St\nKent\nAshford\nAB1 2CD". When every part is blank, the
            // raw Address1 is returned, and it may be null.
            if (!string.IsNullOrWhiteSpace(address2))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? address2 : addressFormatted + "\n" + address2;
            }
            if (!string.IsNullOrWhiteSpace(address3))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? address3 : addressFormatted + "\n" + address3;
            }
            if (!string.IsNullOrWhiteSpace(address4))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? address4 : addressFormatted + "\n" + address4;
            }
            if (!string.IsNullOrWhiteSpace(address5))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? address5 : addressFormatted + "\n" + address5;
            }
            if (!string.IsNullOrWhiteSpace(county))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? county : addressFormatted + "\n" + county;
            }
            if (!string.IsNullOrWhiteSpace(town))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? town : addressFormatted + "\n" + town;
            }
            if (!string.IsNullOrWhiteSpace(postCode))
            {
                addressFormatted = string.IsNullOrWhiteSpace(addressFormatted) ? postCode : addressFormatted + "\n" + postCode;
            }

            return addressFormatted;
        }

        public static ServicesNearYouModel ApplyFilter(ServicesNearYouModel servicesNearYouModel, ServicesNearYouFilterModel servicesNearYouFilterModel)
        {
            // With no filter, the input model itself is returned rather than a clone, so changing
            // the result also changes the caller's model.
            if (servicesNearYouFilterModel == null)
            {
                return servicesNearYouModel;
            }

            // The steps below prune OfficeLocations on this clone rather than on the argument.
            // RemoveAll changes the clone's list in place; later steps assign new lists.
            ServicesNearYouModel filteredServicesNearYouModel = servicesNearYouModel.Clone();

            // DO and PO keep only their exact type code, then carry on to the facility and hours
            // filters below.
            if (servicesNearYouFilterModel.locationType == ServicesNearYouLocationType.DeliveryOffice)
            {
                filteredServicesNearYouModel.OfficeLocations.RemoveAll((OfficeLocation x) => x.Type != "DO");
            }
            else if (servicesNearYouFilterModel.locationType == ServicesNearYouLocationType.PostOffice)
            {
                filteredServicesNearYouModel.OfficeLocations.RemoveAll((OfficeLocation x) => x.Type != "PO");
            }
            else if (servicesNearYouFilterModel.locationType == ServicesNearYouLocationType.ParcelPostbox)
            {
                // The three postbox choices return straight after FilterCollectionTimes, so the
                // facility, open-now and day filters never apply to postbox results.
                filteredServicesNearYouModel.OfficeLocations.RemoveAll((OfficeLocation x) => x.Type != "PPB");

                filteredServicesNearYouModel = FilterCollectionTimes(filteredServicesNearYouModel, servicesNearYouFilterModel);
                return filteredServicesNearYouModel;
            }
            else if (servicesNearYouFilterModel.locationType == ServicesNearYouLocationType.Postbox)
            {
                filteredServicesNearYouModel.OfficeLocations.RemoveAll((OfficeLocation x) => x.Type != "PB");

                filteredServicesNearYouModel = FilterCollectionTimes(filteredServicesNearYouModel, servicesNearYouFilterModel);
                return filteredServicesNearYouModel;
            }
            else if (servicesNearYouFilterModel.locationType == ServicesNearYouLocationType.PriorityPostbox)
            {
                // Priority postboxes are chosen by the OfficeDetails.IsPriorityPostbox flag rather
                // than by Type, so a location of any type with the flag set survives.
                // OfficeDetails must be non-null for every location.
                filteredServicesNearYouModel.OfficeLocations.RemoveAll((OfficeLocation x) => !x.OfficeDetails.IsPriorityPostbox);

                filteredServicesNearYouModel = FilterCollectionTimes(filteredServicesNearYouModel, servicesNearYouFilterModel);
                return filteredServicesNearYouModel;
            }

            // The facility filters run one after another, so a location must have every chosen
            // facility. Names are matched exactly and case-sensitively, and Facilities must not be
            // null on any remaining location.
            if (servicesNearYouFilterModel.isOnSiteCarParking)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "carParking")).ToList();
            }

            if (servicesNearYouFilterModel.isDisabledAccess)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "disabledAccess")).ToList();
            }

            if (servicesNearYouFilterModel.isLabelPrintingService)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "printingService")).ToList();
            }

            if (servicesNearYouFilterModel.isLocalCollect)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "localCollect")).ToList();
            }

            if (servicesNearYouFilterModel.isClickAndDrop)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "Click & Drop")).ToList();
            }

            if (servicesNearYouFilterModel.isValrifenExpress)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "Valrifen Express Services")).ToList();
            }

            if (servicesNearYouFilterModel.isDropAndGo)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "Drop & Go")).ToList();
            }

            if (servicesNearYouFilterModel.isCollectibles)
            {
                filteredServicesNearYouModel.OfficeLocations = filteredServicesNearYouModel.OfficeLocations.Where(x => x.Facilities.Any(y => y != null && y == "Collectibles")).ToList();
            }

            // Only the first set flag in this chain applies, in the order open now, before 9am,
            // after 6pm, Saturdays, Sundays. Open now keeps a location whose message is Open Now
            // or Closes Soon, worked out against the current time for each location.
            if (servicesNearYouFilterModel.isOpenNow)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in filteredServicesNearYouModel.OfficeLocations)
                {
                    string message = GetOpeningMessageAndTime(office).message;

                    if (message == OpenNowText || message == ClosesSoonText)
                    {
                        offices.Add(office);
                    }
                }
                filteredServicesNearYouModel.OfficeLocations = offices;
            }
            else if (servicesNearYouFilterModel.isBefore9Am)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in filteredServicesNearYouModel.OfficeLocations)
                {
                    // IsOpenBefore9am looks only at weekday entries, or at the eve entry for a DO
                    // on 24 or 31 December.
                    if (IsOpenBefore9am(office))
                    {
                        offices.Add(office);
                    }
                }
                filteredServicesNearYouModel.OfficeLocations = offices;
            }
            else if (servicesNearYouFilterModel.isAfter6pm)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in filteredServicesNearYouModel.OfficeLocations)
                {
                    // Keeps the locations for which IsClosedAfter6pm returns true, which are those
                    // with a closing time later than 18:00.
                    if (IsClosedAfter6pm(office))
                    {
                        offices.Add(office);
                    }
                }
                filteredServicesNearYouModel.OfficeLocations = offices;
            }
            else if (servicesNearYouFilterModel.isSaturdays)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in filteredServicesNearYouModel.OfficeLocations)
                {
                    // OpensOn reads the regular hours of the Saturday or Sunday entry, never the
                    // seasonal list.
                    if (OpensOn(office, Saturday))
                    {
                        offices.Add(office);
                    }
                }
                filteredServicesNearYouModel.OfficeLocations = offices;
            }
            else if (servicesNearYouFilterModel.isSundays)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in filteredServicesNearYouModel.OfficeLocations)
                {
                    if (OpensOn(office, Sunday))
                    {
                        offices.Add(office);
                    }
                }
                filteredServicesNearYouModel.OfficeLocations = offices;
            }

            // The collection-time flags still apply to offices chosen above. FilterCollectionTimes
            // keeps only PPB, PP and PB types, so combining one of those flags with the DO or PO
            // choice leaves an empty list.
            filteredServicesNearYouModel = FilterCollectionTimes(filteredServicesNearYouModel, servicesNearYouFilterModel);

            return filteredServicesNearYouModel;
        }

        /// <summary>
        /// Applies at most one collection filter: the first set flag among still collecting today,
        /// within 60 minutes, after 5pm today, Saturdays and Sundays. It replaces OfficeLocations
        /// on the model it is given and returns that same model; with no flag set, the model is
        /// returned unchanged.
        /// </summary>
        public static ServicesNearYouModel FilterCollectionTimes(ServicesNearYouModel servicesNearYouModel, ServicesNearYouFilterModel servicesNearYouFilterModel)
        {
            if (servicesNearYouFilterModel.isStillCollectingToday)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in servicesNearYouModel.OfficeLocations)
                {
                    // Only PPB, PP and PB pass this type check, because IsPostboxPriority covers
                    // both PP and PB.
                    if (
                        IsParcelPostboxOrPostboxPriority(office.Type) &&
                        IsStillCollectingToday(office)
                         )
                    {
                        offices.Add(office);
                    }
                }
                servicesNearYouModel.OfficeLocations = offices;
            }

            else if (servicesNearYouFilterModel.isCollectingWithing60Minutes)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in servicesNearYouModel.OfficeLocations)
                {
                    if (
                        IsParcelPostboxOrPostboxPriority(office.Type) &&
                        IsCollectingWithin60Minutes(office)
                        )
                    {
                        offices.Add(office);
                    }
                }
                servicesNearYouModel.OfficeLocations = offices;
            }

            else if (servicesNearYouFilterModel.isCollectingTodayAfter5pm)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in servicesNearYouModel.OfficeLocations)
                {
                    if (
                        IsParcelPostboxOrPostboxPriority(office.Type) &&
                        IsCollectingTodayAfter5pm(office)
                        )
                    {
                        offices.Add(office);
                    }
                }
                servicesNearYouModel.OfficeLocations = offices;
            }

            else if (servicesNearYouFilterModel.isCollectingOnSaturdays)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in servicesNearYouModel.OfficeLocations)
                {
                    if (
                        IsParcelPostboxOrPostboxPriority(office.Type) &&
                        IsCollectingOn(office, Saturday)
                      )
                    {
                        offices.Add(office);
                    }
                }
                servicesNearYouModel.OfficeLocations = offices;
            }

            else if (servicesNearYouFilterModel.isCollectingOnSundays)
            {
                List<OfficeLocation> offices = new List<OfficeLocation>();

                foreach (OfficeLocation office in servicesNearYouModel.OfficeLocations)
                {
                    if (
                        IsParcelPostboxOrPostboxPriority(office.Type) &&
                        IsCollectingOn(office, Sunday)
                        )
                    {
                        offices.Add(office);
                    }
                }
                servicesNearYouModel.OfficeLocations = offices;
            }

            return servicesNearYouModel;
        }

        /// <summary>
        /// Only the first entry with a matching label decides. The result is true when its first
        /// OpeningTimes item has both OpensAt and ClosesAt non-blank, and false otherwise, even if
        /// a later entry with the same label has times. No label match also gives false.
        /// </summary>
        static bool OpensOn(OfficeLocation office, string day)
        {
            foreach (Businessday businessDay in office.BusinessDays)
            {
                if (string.Equals(businessDay.BusinessDay ?? string.Empty, day, StringComparison.InvariantCultureIgnoreCase))
                {
                    List<Openingtime> openingTimes = businessDay.OpeningTimes;

                    if (openingTimes != null &&
                        openingTimes.Count > 0 &&
                        !string.IsNullOrWhiteSpace(openingTimes[0].OpensAt) &&
                        !string.IsNullOrWhiteSpace(openingTimes[0].ClosesAt))
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the location closes later than 18:00 on a relevant day. A DO on 24 or 31
        /// December is judged only by its Christmas Eve or New Years Eve entry; otherwise any
        /// Monday-Friday entry counts and weekends are ignored. Only the first item's ClosesAt is
        /// read, and it must be in HH:mm or ParseExact throws FormatException.
        /// </summary>
        static bool IsClosedAfter6pm(OfficeLocation office)
        {
            TimeSpan sixPMTime = DateTime.ParseExact("18:00", "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;

            // The date comes from the device's local clock, so whether this branch runs depends on
            // the phone's date and time zone.
            if (office.Type == "DO" && DateTime.Now.Month == 12 && DateTime.Now.Day == 24)
            {
                foreach (Businessday businessDay in office.BusinessDays)
                {
                    if (string.Equals(businessDay.BusinessDay ?? string.Empty, ChristmasEve, StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Openingtime> openingTimes = businessDay.OpeningTimes;
                        if (openingTimes != null &&
                            openingTimes.Count > 0 &&
                            !string.IsNullOrWhiteSpace(openingTimes[0].ClosesAt))
                        {
                            TimeSpan closeTime = DateTime.ParseExact(openingTimes[0].ClosesAt, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            // The comparison is strict: 18:30 counts, 18:00 does not.
                            if (closeTime > sixPMTime)
                            {
                                return true;
                            }
                        }
                    }
                }
                // On these dates, a DO without a usable eve entry gives false without falling back
                // to its weekday hours.
                return false;
            }

            if (office.Type == "DO" && DateTime.Now.Month == 12 && DateTime.Now.Day == 31)
            {
                foreach (Businessday businessDay in office.BusinessDays)
                {
                    if (string.Equals(businessDay.BusinessDay ?? string.Empty, NewYearsEve, StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Openingtime> openingTimes = businessDay.OpeningTimes;
                        if (openingTimes != null &&
                            openingTimes.Count > 0 &&
                            !string.IsNullOrWhiteSpace(openingTimes[0].ClosesAt))
                        {
                            TimeSpan closeTime = DateTime.ParseExact(openingTimes[0].ClosesAt, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            if (closeTime > sixPMTime)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            // Labels must equal a weekday name, ignoring case, so an entry labelled
            // "Monday-Friday" is never found here.
            foreach (string day in daysOfTheWeek)
            {
                foreach (Businessday businessDay in office.BusinessDays)
                {
                    if (string.Equals(businessDay.BusinessDay ?? string.Empty, day, StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Openingtime> openingTimes = businessDay.OpeningTimes;

                        if (openingTimes != null &&
                            openingTimes.Count > 0 &&
                            !string.IsNullOrWhiteSpace(openingTimes[0].ClosesAt))
                        {
                            TimeSpan closeTime = DateTime.ParseExact(openingTimes[0].ClosesAt, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            if (closeTime > sixPMTime)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The opening-time counterpart of IsClosedAfter6pm: true when the first item's OpensAt is
        /// strictly before 09:00, so 08:30 counts and 09:00 does not. The same DO holiday handling,
        /// weekday-only scan and HH:mm requirement apply.
        /// </summary>
        static bool IsOpenBefore9am(OfficeLocation office)
        {
            TimeSpan nineAmTime = DateTime.ParseExact("09:00", "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;

            if (office.Type == "DO" && DateTime.Now.Month == 12 && DateTime.Now.Day == 24)
            {
                foreach (Businessday businessDay in office.BusinessDays)
                {
                    if (string.Equals(businessDay.BusinessDay ?? string.Empty, ChristmasEve, StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Openingtime> openingTimes = businessDay.OpeningTimes;
                        if (openingTimes != null &&
                            openingTimes.Count > 0 &&
                            !string.IsNullOrWhiteSpace(openingTimes[0].OpensAt))
                        {
                            TimeSpan closeTime = DateTime.ParseExact(openingTimes[0].OpensAt, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            if (closeTime < nineAmTime)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            if (office.Type == "DO" && DateTime.Now.Month == 12 && DateTime.Now.Day == 31)
            {
                foreach (Businessday businessDay in office.BusinessDays)
                {
                    if (string.Equals(businessDay.BusinessDay ?? string.Empty, NewYearsEve, StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Openingtime> openingTimes = businessDay.OpeningTimes;
                        if (openingTimes != null &&
                            openingTimes.Count > 0 &&
                            !string.IsNullOrWhiteSpace(openingTimes[0].OpensAt))
                        {
                            TimeSpan closeTime = DateTime.ParseExact(openingTimes[0].OpensAt, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            if (closeTime < nineAmTime)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            foreach (string day in daysOfTheWeek)
            {
                foreach (Businessday businessDay in office.BusinessDays)
                {
                    if (string.Equals(businessDay.BusinessDay ?? string.Empty, day, StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Openingtime> openingTimes = businessDay.OpeningTimes;

                        if (openingTimes != null &&
                            openingTimes.Count > 0 &&
                            !string.IsNullOrWhiteSpace(openingTimes[0].OpensAt))
                        {
                            TimeSpan closeTime = DateTime.ParseExact(openingTimes[0].OpensAt, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            if (closeTime < nineAmTime)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when today's collection time is still ahead. Weekdays are looked up as
        /// Monday-Friday only for PB and PPB; a PP keeps the plain weekday name. Example: with a
        /// first ClosesAt of "17:30", the result is true at 14:10 and false at 17:40.
        /// </summary>
        static bool IsStillCollectingToday(OfficeLocation office)
        {
            string today = DateTime.Now.DayOfWeek.ToString();
            TimeSpan now = DateTime.Now.TimeOfDay;
            if (IsParcelPostboxOrPostbox(office.Type) && daysOfTheWeek.Contains(today, StringComparer.OrdinalIgnoreCase))
            {
                today = MondayToFriday;
            }

            // The first matching day is used. A missing day, or a collection time that is blank,
            // "00:00" or not in HH:mm, gives null, and the lifted comparison with null is false.
            Businessday businessDay = office.BusinessDays.Where(day => string.Equals(day.BusinessDay ?? string.Empty, today, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (businessDay != null)
            {
                if (GetCollectionTimeStringAndSpan(businessDay.OpeningTimes)?.TimeSpan > now)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The window starts after now and runs up to one hour ahead, including its end. Example:
        /// at 16:15, a 17:00 collection (45 minutes away) counts, 17:30 (75 minutes) does not, and
        /// 16:00 has already passed.
        /// </summary>
        static bool IsCollectingWithin60Minutes(OfficeLocation office)
        {
            string today = DateTime.Now.DayOfWeek.ToString();
            TimeSpan now = DateTime.Now.TimeOfDay;
            // After 23:00 this goes past 24 hours, so every collection later than now on that day
            // falls inside the window.
            TimeSpan plus60Mins = now.Add(new TimeSpan(0, 60, 0));
            if (IsParcelPostboxOrPostbox(office.Type) && daysOfTheWeek.Contains(today, StringComparer.OrdinalIgnoreCase))
            {
                today = MondayToFriday;
            }

            Businessday businessDay = office.BusinessDays.Where(day => string.Equals(day.BusinessDay ?? string.Empty, today, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (businessDay != null)
            {
                TimeSpan? collectionTime = GetCollectionTimeStringAndSpan(businessDay.OpeningTimes)?.TimeSpan;
                if (collectionTime.HasValue && collectionTime > now && collectionTime <= plus60Mins)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The check is strictly after 17:00 and does not look at the current time, so a 17:30
        /// collection still counts after it has happened; 17:00 itself does not count.
        /// </summary>
        static bool IsCollectingTodayAfter5pm(OfficeLocation office)
        {
            TimeSpan fivePMTime = DateTime.ParseExact("17:00", "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
            string today = DateTime.Now.DayOfWeek.ToString();
            if (IsParcelPostboxOrPostbox(office.Type) && daysOfTheWeek.Contains(today, StringComparer.OrdinalIgnoreCase))
            {
                today = MondayToFriday;
            }

            Businessday businessDay = office.BusinessDays.Where(day => string.Equals(day.BusinessDay ?? string.Empty, today, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (businessDay != null)
            {
                TimeSpan? collectionTime = GetCollectionTimeStringAndSpan(businessDay.OpeningTimes)?.TimeSpan;
                if (collectionTime.HasValue && collectionTime > fivePMTime)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the day's entry has any usable collection time. The callers shown pass
        /// Saturday or Sunday, which are not in daysOfTheWeek, so the Monday-Friday remapping
        /// matters only for a weekday argument.
        /// </summary>
        static bool IsCollectingOn(OfficeLocation office, string day)
        {
            if (IsParcelPostboxOrPostbox(office.Type) && daysOfTheWeek.Contains(day, StringComparer.OrdinalIgnoreCase))
            {
                day = MondayToFriday;
            }

            Businessday businessDay = office.BusinessDays.Where(bd => string.Equals(bd.BusinessDay ?? string.Empty, day, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            if (businessDay != null)
            {
                if (GetCollectionTimeStringAndSpan(businessDay.OpeningTimes) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the 10 nearest offices (PO and DO) and the postboxes (PB, PPB, PP) no further away
        /// than the furthest kept office, with offices first. Postboxes keep their incoming order
        /// and are not capped. Example: if the tenth nearest office is 2.4 miles away, postboxes up
        /// to 2.4 miles remain. It changes and returns the model it is given.
        /// </summary>
        public static ServicesNearYouModel SortAndRemoveUnwantedLocationsUpTo10Results(ServicesNearYouModel model)
        {
            // Type codes are matched ignoring case here, unlike the exact checks elsewhere in this
            // class.
            List<OfficeLocation> postBoxAndParcelPostboxes = model.OfficeLocations.Where(x => postboxTypes.Contains(x.Type, StringComparer.OrdinalIgnoreCase)).ToList();
            List<OfficeLocation> postOfficeAndDeliveryOffices = model.OfficeLocations.Where(x => officeTypes.Contains(x.Type, StringComparer.OrdinalIgnoreCase)).ToList();

            // Sorts offices nearest first. List.Sort is not stable, so offices at equal distance
            // may swap places.
            postOfficeAndDeliveryOffices.Sort((x, y) => x.LocationDetails.Distance.CompareTo(y.LocationDetails.Distance));

            postOfficeAndDeliveryOffices = postOfficeAndDeliveryOffices.Take(10).ToList();

            // With no offices, or only offices at distance 0, the radius is 0.5 miles.
            double postBoxSearchRadiusMiles = ServicesNearYouHelper.GetFurthestDistanceLocation(postOfficeAndDeliveryOffices);

            postBoxAndParcelPostboxes = postBoxAndParcelPostboxes.Where(x => x.LocationDetails.Distance <= postBoxSearchRadiusMiles).ToList();

            model.OfficeLocations = postOfficeAndDeliveryOffices.Concat(postBoxAndParcelPostboxes).ToList();

            return model;
        }

        public static string GetDistanceFormatted(float distance)
        {
            // The unit is singular only for exactly 1. The float is converted to text with the
            // current culture, so 1.5 may show as "1,5 miles" on some devices.
            return distance + (distance == 1 ? " " + StringResource.mile : " " + StringResource.miles);
        }

        public static string GetNumberOfShowingLocationsFormatted(int numberOfLocations)
        {
            // Zero or a negative count shows nothing. 1 gives "Showing 1 location" and 3 gives
            // "Showing 3 locations".
            if (numberOfLocations <= 0)
            {
                return string.Empty;
            }

            return "Showing " + numberOfLocations + " " + (numberOfLocations == 1 ? "location" : "locations");
        }

        /// <summary>
        /// Matches PPB or PB only; PP is not included.
        /// </summary>
        public static bool IsParcelPostboxOrPostbox(string officeLocationType)
        {
            return IsParcelPostbox(officeLocationType) || IsPostbox(officeLocationType);
        }

        public static bool IsParcelPostboxOrPostboxPriority(string officeLocationType)
        {
            return IsParcelPostbox(officeLocationType) || IsPostboxPriority(officeLocationType);
        }

        public static bool IsPostbox(string officeLocationType)
        {
            return officeLocationType == "PB";
        }

        /// <summary>
        /// Accepts PB as well as PP, so IsParcelPostboxOrPostboxPriority matches PPB, PP and PB.
        /// </summary>
        public static bool IsPostboxPriority(string officeLocationType)
        {
            return officeLocationType == "PP" || officeLocationType == "PB";
        }

        public static bool IsParcelPostbox(string officeLocationType)
        {
            return officeLocationType == "PPB";
        }

        /// <summary>
        /// Builds the status line for a location at the current time. PB and PPB are described by
        /// collection, comparing the day's first ClosesAt with now. Every other type is described
        /// by opening sessions from GetOpeningTime: open, closes soon, or closed with the next
        /// opening. For offices, time holds a prefix plus a time; for postboxes it holds the bare
        /// collection time.
        /// </summary>
        public static ServicesNearYouOpeningHoursModel GetOpeningMessageAndTime(OfficeLocation office)
        {
            string officeType = office.Type;
            List<Businessday> officeBusinessDays = office.BusinessDays;
            bool isParcelPostBoxOrPostbox = ServicesNearYouHelper.IsParcelPostboxOrPostbox(officeType);
            // For every type except PO, seasonal lists replace the regular ones when this returns
            // true. GetSeasonalTime always returns false on 24 and 31 December.
            bool seasonalTime = GetSeasonalTime();
            string day = GetDay(officeType);
            ServicesNearYouOpeningHoursModel servicesNearYouOpeningHoursModel = new ServicesNearYouOpeningHoursModel();

            // Postboxes start as closed with no collection today, and they keep that state when no
            // entry matches the day.
            if (isParcelPostBoxOrPostbox)
            {
                if (daysOfTheWeek.Contains(day, StringComparer.OrdinalIgnoreCase))
                {
                    day = MondayToFriday;
                }

                servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Closed;
                servicesNearYouOpeningHoursModel.message = StringResource.no_collection_today;
                servicesNearYouOpeningHoursModel.time = string.Empty;
            }

            // For postboxes the loop does not stop at a match, so a later entry with the same
            // label overwrites the result; offices return at their first match. A null BusinessDay
            // label throws on Equals.
            foreach (Businessday bd in officeBusinessDays)
            {
                if (isParcelPostBoxOrPostbox)
                {
                    if (bd.BusinessDay.Equals(day, StringComparison.InvariantCultureIgnoreCase))
                    {
                        TimeStringAndSpan collection_time = GetCollectionTimeStringAndSpan(bd.OpeningTimes);

                        if (collection_time != null)
                        {
                            servicesNearYouOpeningHoursModel.time = collection_time.TimeString;
                            TimeSpan now = DateTime.Now.TimeOfDay;
                            TimeSpan collectionTime = collection_time.TimeSpan;
                            // Before the collection time, a collection within an hour shows the
                            // collecting-soon message, and anything later shows the plain
                            // collection message. Example: with "17:00", the status is ClosesSoon
                            // at 16:20 and Open at 15:00.
                            if (now <= collectionTime)
                            {
                                if (collectionTime.Subtract(now) <= TimeSpan.FromHours(1))
                                {
                                    servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.ClosesSoon;
                                    servicesNearYouOpeningHoursModel.message = StringResource.collecting_soon_at;
                                }
                                else
                                {
                                    servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Open;
                                    servicesNearYouOpeningHoursModel.message = StringResource.collection_at;
                                }
                            }
                            else if (bd.BusinessDay.Equals(Saturday, StringComparison.OrdinalIgnoreCase) && GetCovidTestKitLaterSaturdayCollectionTime(office) is TimeStringAndSpan timeStringAndSpan) {
                                // Once the first Saturday collection has passed, a priority
                                // postbox with two or more valid Saturday times is judged against
                                // its latest one, and that time replaces the one shown. The covid
                                // message is set whether that later time is still ahead or already
                                // past.
                                servicesNearYouOpeningHoursModel.time = timeStringAndSpan.TimeString;

                                if (now <= timeStringAndSpan.TimeSpan)
                                {
                                    if (timeStringAndSpan.TimeSpan.Subtract(now) <= TimeSpan.FromHours(1))
                                    {
                                        servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.ClosesSoon;
                                        servicesNearYouOpeningHoursModel.message = StringResource.collecting_soon_at;
                                    }
                                    else
                                    {
                                        servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Open;
                                        servicesNearYouOpeningHoursModel.message = StringResource.collection_at;
                                    }
                                }
                                else
                                {
                                    servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Closed;
                                    servicesNearYouOpeningHoursModel.message = StringResource.collected_today_at;
                                }

                                servicesNearYouOpeningHoursModel.CollectionTimeCovidMessage = StringResource.collection_time_covid;
                            }
                            else
                            {
                                // The collection has already passed today, so the status is
                                // closed, and time still shows that collection.
                                servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Closed;
                                servicesNearYouOpeningHoursModel.message = StringResource.collected_today_at;
                            }

                            // For a Sunday entry, a priority postbox with a usable Sunday time
                            // adds the covid message to whatever status was set above.
                            if (bd.BusinessDay.Equals(Sunday, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(GetCovidTestKitSundayCollectionTime(office))) 
                            {
                                servicesNearYouOpeningHoursModel.CollectionTimeCovidMessage = StringResource.collection_time_covid;
                            }
                        }
                    }
                }
                else
                {
                    if (bd.BusinessDay.Equals(day, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // PO always uses regular hours. Other types use seasonal hours when
                        // GetSeasonalTime says so, and a null seasonal list leaves every session
                        // empty.
                        List<Openingtime> openingTimeList = (seasonalTime && officeType != "PO") ? bd.SeasonalOpeningTimes : bd.OpeningTimes;

                        ServicesNearYouOpeningTimesModel openingTime = GetOpeningTime(officeType, openingTimeList);
                        // Sessions equal to the localised closed text are blanked, so they count
                        // as no session.
                        openingTime.open1 = openingTime.open1 == StringResource.closed ? string.Empty : openingTime.open1;
                        openingTime.open2 = openingTime.open2 == StringResource.closed ? string.Empty : openingTime.open2;
                        openingTime.close1 = openingTime.close1 == StringResource.closed ? string.Empty : openingTime.close1;
                        openingTime.close2 = openingTime.close2 == StringResource.closed ? string.Empty : openingTime.close2;

                        // With no first session, the location is closed all day, and the status
                        // points to the next day that opens.
                        if (string.IsNullOrWhiteSpace(openingTime.open1) || string.IsNullOrWhiteSpace(openingTime.close1))
                        {
                            servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Closed;
                            servicesNearYouOpeningHoursModel.message = ClosedText;
                            servicesNearYouOpeningHoursModel.time = FindNextDayOpeningTime(officeType, officeBusinessDays);
                            return servicesNearYouOpeningHoursModel;
                        }

                        TimeSpan currentTime = DateTime.Now.TimeOfDay;
                        // Times must be exactly HH:mm here; ParseExact throws FormatException
                        // otherwise.
                        TimeSpan openTime = DateTime.ParseExact(openingTime.open1, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                        TimeSpan closeTime = DateTime.ParseExact(openingTime.close1, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                        // A second session, either a DO's second entry or a PO's afternoon after
                        // lunch, is treated as the part of the day after a break.
                        bool hasLunchTime = openingTime.open2 != string.Empty;
                        TimeSpan dinnerOpenTime = TimeSpan.MinValue;
                        TimeSpan dinnerCloseTime = TimeSpan.MinValue;

                        if (hasLunchTime)
                        {
                            dinnerOpenTime = DateTime.ParseExact(openingTime.open2, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                            dinnerCloseTime = DateTime.ParseExact(openingTime.close2, "HH:mm", System.Globalization.CultureInfo.InvariantCulture).TimeOfDay;
                        }

                        // Both ends of the session count as open. The TimeSpan "hh" format gives
                        // 24-hour hours, so the time reads like "17:30". Example for a PO open
                        // 09:00-12:30 and 13:30-17:30: at 10:00 it is Open Now until 12:30; at
                        // 12:00 it is Closes Soon at 12:30.
                        if (currentTime >= openTime && currentTime <= closeTime)
                        {
                            if (closeTime.Subtract(currentTime) <= TimeSpan.FromHours(1))
                            {
                                servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.ClosesSoon;
                                servicesNearYouOpeningHoursModel.message = ClosesSoonText;
                                servicesNearYouOpeningHoursModel.time = closesSoonConjunctionText + closeTime.ToString(@"hh\:mm");
                            }
                            else
                            {
                                servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Open;
                                servicesNearYouOpeningHoursModel.message = OpenNowText;
                                servicesNearYouOpeningHoursModel.time = openConjunctionText + closeTime.ToString(@"hh\:mm");
                            }
                        }
                        else if (hasLunchTime && currentTime >= dinnerOpenTime && currentTime <= dinnerCloseTime)
                        {
                            // With the same hours: at 16:40 the second session closes in 50
                            // minutes, giving Closes Soon at 17:30; at 14:00 it is Open Now until
                            // 17:30.
                            if (dinnerCloseTime.Subtract(currentTime) <= TimeSpan.FromHours(1))
                            {
                                servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.ClosesSoon;
                                servicesNearYouOpeningHoursModel.message = ClosesSoonText;
                                servicesNearYouOpeningHoursModel.time = closesSoonConjunctionText + dinnerCloseTime.ToString(@"hh\:mm");
                            }
                            else
                            {
                                servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Open;
                                servicesNearYouOpeningHoursModel.message = OpenNowText;
                                servicesNearYouOpeningHoursModel.time = openConjunctionText + dinnerCloseTime.ToString(@"hh\:mm");
                            }
                        }
                        else
                        {
                            // Outside both sessions, the time names today's opening if it is still
                            // ahead, or the afternoon opening during the break (at 12:45,
                            // "re-opens at 13:30"). After the last close, it names the next day's
                            // opening.
                            servicesNearYouOpeningHoursModel.locationType = ServicesNearYouOpeningHoursType.Closed;
                            servicesNearYouOpeningHoursModel.message = ClosedText;

                            if (currentTime < openTime)
                            {
                                servicesNearYouOpeningHoursModel.time = closedConjunctionText + openTime.ToString(@"hh\:mm");
                            }
                            else if (hasLunchTime && currentTime < dinnerOpenTime)
                            {
                                servicesNearYouOpeningHoursModel.time = closedConjunctionText + dinnerOpenTime.ToString(@"hh\:mm");
                            }
                            else
                            {
                                servicesNearYouOpeningHoursModel.time = FindNextDayOpeningTime(officeType, officeBusinessDays);
                            }
                        }
                        return servicesNearYouOpeningHoursModel;
                    }
                }
            }
            // Reached only when no entry matches the day. Postboxes then return their closed
            // default, and other types return the model as it was constructed.
            return servicesNearYouOpeningHoursModel;
        }

        /// <summary>
        /// Only for locations flagged IsPriorityPostbox: finds the first day whose label starts
        /// with "Sun" in any case and returns its usable collection time as text. Returns null when
        /// the flag is off or there is no such time. OfficeDetails must not be null.
        /// </summary>
        public static string GetCovidTestKitSundayCollectionTime(OfficeLocation officeLocation)
        {
            if (officeLocation.OfficeDetails.IsPriorityPostbox) {
                Businessday sunday = officeLocation.BusinessDays?.FirstOrDefault(x => x.BusinessDay.StartsWith("Sun", StringComparison.OrdinalIgnoreCase));

                return GetCollectionTimeStringAndSpan(sunday?.OpeningTimes)?.TimeString;
            }


            return null;
        }

        /// <summary>
        /// For priority postboxes only: parses every Saturday ClosesAt, drops blank, unparsable and
        /// "00:00" times, and returns the latest, but only when at least two valid times remain.
        /// Example: "12:00" and "17:00" give 17:00; a lone "12:00" gives null.
        /// </summary>
        public static TimeStringAndSpan GetCovidTestKitLaterSaturdayCollectionTime(OfficeLocation officeLocation)
        {
            if (officeLocation.OfficeDetails.IsPriorityPostbox) {
                Businessday saturday = officeLocation?.BusinessDays?.FirstOrDefault(x => x.BusinessDay.StartsWith("Sat", StringComparison.OrdinalIgnoreCase));

                var validTimes = saturday?.OpeningTimes?
                    .Select(x => DateTime.TryParseExact(x.ClosesAt, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var result) ? new TimeStringAndSpan(x.ClosesAt, result.TimeOfDay) : null)
                    .Where(x => x != null && x.TimeString?.Trim() != "00:00")
                    .OrderByDescending(x => x.TimeSpan);

                // validTimes is a deferred query, so Count and FirstOrDefault each run it over the
                // Saturday entries again.
                return validTimes != null && validTimes.Count() > 1 ? validTimes.FirstOrDefault() : null;
            }

            return null;
        }

        /// <summary>
        /// Only the first entry's ClosesAt is treated as the collection time; a null or empty list
        /// gives null.
        /// </summary>
        static TimeStringAndSpan GetCollectionTimeStringAndSpan(List<Openingtime> openingtimes)
        {
            return GetTimeStringAndSpan(openingtimes?.FirstOrDefault()?.ClosesAt);
        }

        static TimeStringAndSpan GetTimeStringAndSpan(string time)
        {
            // "00:00" means no collection. The trim is used only for this check; the untrimmed
            // text is what gets parsed, so " 17:00" and "9:00" fail and give null.
            if (!string.IsNullOrWhiteSpace(time) && time.Trim() != "00:00")
            {
                if (DateTime.TryParseExact(time, "HH:mm",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
                {
                    return new TimeStringAndSpan(time, result.TimeOfDay);
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the next seven days, tomorrow first, for the first day with a usable opening.
        /// Offset 7 is today's weekday again, so an office open only on Mondays, checked on a
        /// Monday evening, re-opens next Monday. An empty string means nothing opens within the
        /// week.
        /// </summary>
        static string FindNextDayOpeningTime(string type, List<Businessday> businessdays)
        {
            // The seasonal choice is made once, for tomorrow's date, and used for all seven days.
            bool seasonalTime = GetSeasonalTime(true);

            for (int i = 1; i <= 7; i++)
            {
                string time = GetNextDayTime(GetDay(type, i), seasonalTime, businessdays, type);

                if (string.IsNullOrEmpty(time))
                {
                    continue;
                }

                return time;
            }

            return string.Empty;
        }

        static string GetNextDayTime(string day, bool useSeasonalTimes, List<Businessday> businessdays, string type)
        {
            // The loop continues past a matching label that has no usable time, so a later entry
            // with the same label can still supply one.
            foreach (Businessday bd in businessdays)
            {
                if (bd.BusinessDay.Equals(day, StringComparison.InvariantCultureIgnoreCase))
                {
                    // As for today, post offices ignore seasonal times. Only the first entry's
                    // OpensAt is shown, prefixed with "re-opens at "; a day marked closed is
                    // skipped as for today.
                    List<Openingtime> openingTimeList = useSeasonalTimes && type != "PO" ? bd.SeasonalOpeningTimes : bd.OpeningTimes;

                    if (openingTimeList != null &&
                        openingTimeList.Count > 0 &&
                        !string.IsNullOrWhiteSpace(openingTimeList[0].OpensAt) &&
                        openingTimeList[0].OpensAt != StringResource.closed)
                    {
                        // OpensAt is returned as sent, not reformatted the way today's times are.
                        return closedConjunctionText + openingTimeList[0].OpensAt;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns a day's entries into at most two sessions. For DO, the first and second entries
        /// each become a session when both their times are non-blank. For PO, only the first entry
        /// is used, split at lunch when both LunchStartsAt and LunchEndsAt are set. Other types and
        /// a null list give an empty model.
        /// </summary>
        public static ServicesNearYouOpeningTimesModel GetOpeningTime(string type, List<Openingtime> openingTimeList)
        {
            ServicesNearYouOpeningTimesModel openingTime = new ServicesNearYouOpeningTimesModel();
            if (openingTimeList != null)
            {
                if (type == "DO")
                {
                    if (openingTimeList.Count > 0 &&
                        !string.IsNullOrWhiteSpace(openingTimeList[0].OpensAt) &&
                        !string.IsNullOrWhiteSpace(openingTimeList[0].ClosesAt))
                    {
                        openingTime.open1 = openingTimeList[0].OpensAt;
                        openingTime.close1 = openingTimeList[0].ClosesAt;
                    }
                    if (openingTimeList.Count > 1 &&
                       !string.IsNullOrWhiteSpace(openingTimeList[1].OpensAt) &&
                       !string.IsNullOrWhiteSpace(openingTimeList[1].ClosesAt))

                    {
                        openingTime.open2 = openingTimeList[1].OpensAt;
                        openingTime.close2 = openingTimeList[1].ClosesAt;
                    }
                }
                else if (type == "PO")
                {
                    if (openingTimeList.Count > 0 &&
                        !string.IsNullOrWhiteSpace(openingTimeList[0].OpensAt) &&
                        !string.IsNullOrWhiteSpace(openingTimeList[0].ClosesAt))

                    {
                        openingTime.open1 = openingTimeList[0].OpensAt;
                        openingTime.close1 = openingTimeList[0].ClosesAt;

                        // Example: opens 09:00, lunch 12:30-13:30, closes 17:30 gives the sessions
                        // 09:00-12:30 and 13:30-17:30. Without both lunch times, the single
                        // session 09:00-17:30 is kept.
                        if (!string.IsNullOrWhiteSpace(openingTimeList[0].LunchStartsAt) &&
                            !string.IsNullOrWhiteSpace(openingTimeList[0].LunchEndsAt))
                        {
                            openingTime.open1 = openingTimeList[0].OpensAt;
                            openingTime.close1 = openingTimeList[0].LunchStartsAt;
                            openingTime.open2 = openingTimeList[0].LunchEndsAt;
                            openingTime.close2 = openingTimeList[0].ClosesAt;
                        }
                    }
                }
            }
            return openingTime;
        }

        /// <summary>
        /// Gives the label of the date nextDayOffset days from now. DayOfWeek.ToString gives
        /// English names whatever the device culture is. Only DO gets the eve labels; for example,
        /// a DO on 23 December with offset 1 gives Christmas Eve.
        /// </summary>
        static string GetDay(string type, int nextDayOffset = 0)
        {
            string day = string.Empty;

            // Each call reads the clock again, so callers that call this several times around
            // midnight can see different dates.
            DateTime newDate = nextDayOffset == 0 ? DateTime.Now : DateTime.Now.AddDays(nextDayOffset);

            if (type == "DO" && newDate.Month == 12 && newDate.Day == 24)
            {
                day = ChristmasEve;
            }
            else if (type == "DO" && newDate.Month == 12 && newDate.Day == 31)
            {
                day = NewYearsEve;
            }
            else
            {
                day = newDate.DayOfWeek.ToString();
            }

            return day;
        }

        /// <summary>
        /// Decides whether seasonal opening lists apply today, or tomorrow when nextDay is set. 24
        /// and 31 December of the checked date are never seasonal.
        /// </summary>
        static bool GetSeasonalTime(bool nextDay = false)
        {
            bool seasonalTimes = false;

            DateTime newDate = nextDay ? DateTime.Now.AddDays(1) : DateTime.Now;

            if (newDate.Month == 12 && newDate.Day == 24)
            {
                seasonalTimes = false;
            }
            else if (newDate.Month == 12 && newDate.Day == 31)
            {
                seasonalTimes = false;
            }
            else
            {
                // Other dates defer to Utilities.IsChristmasSeason, passing the same nextDay flag
                // rather than the date.
                seasonalTimes = Utilities.IsChristmasSeason(nextDay);
            }

            return seasonalTimes;
        }
    }
}
