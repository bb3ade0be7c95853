/*
 * Turns a customer service point's business-day schedule into display text: today's opening hours,
 * a colour-coded open, closed or closing-soon status with the next reopening time, and a converted
 * office location model. Days are found by comparing each business day's Day string with an
 * English weekday name from DayOfWeek, and only the first opening-time entry of a day is read.
 * Times are stored as 24-hour "HH:mm" strings, and each displayed time goes through
 * ConvertFromToTime, which renders lower-case 12-hour text. All members are static and read the
 * device clock through DateTime.Now, so results depend on when they are called.
 */
using System.Globalization;
using Library.SelveTor.Portable.Models.MyInfo;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Utils
{
    public class LocalCustomerServicePointHelper
    {
        /// <summary>
        /// GetDay returns these labels instead of a weekday name on 24 and 31 December, so on those
        /// dates GetOpeningMessageAndTime matches a business day whose Day equals one of them.
        /// </summary>
        public static readonly string ChristmasEve = "Christmas Eve";
        public static readonly string NewYearsEve = "New Years Eve";

        // Get the openingMessage and time from object.
        public static string GetOpeningMessageAndTime(CustomerServicePointModel model)
        {
            // BusinessDays must not be null, because the query enumerates it directly.
            var businessDays = (from c in model.BusinessDays
                select c).ToList();
            // Uses the holiday-aware label, so on 24 December only a Christmas Eve entry matches,
            // not the weekday entry.
            var day = GetDay(0);
            var openingMessageAndTime = string.Empty;
            // The loop does not stop on a match, so if several entries share today's label, the
            // last one with opening times sets the message; with no match the result stays empty.
            foreach (var item in businessDays)
            {
                if (item.Day.Equals(day, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only the first opening-time entry is read, and a day without one leaves the
                    // message unchanged.
                    var todaysTimes = item.OpeningTimes?.FirstOrDefault();
                    if (todaysTimes != null)
                    {
                        var openTimeOne = ConvertFromToTime(todaysTimes.OpensAt, "HH:mm");
                        var openTimeTwo = ConvertFromToTime(todaysTimes.ClosesAt, "HH:mm");
                        // Example: OpensAt 09:00 and ClosesAt 17:30 give "Open 9 am to 5:30 pm".
                        openingMessageAndTime = "Open " + openTimeOne + " to " + openTimeTwo;
                    }
                }
            }

            return openingMessageAndTime;
        }

        // Get the Office Status
        public static LocalServiceWorkingHours GetOfficeStatus(CustomerServicePointModel model)
        {
            // These hold the weekdays two, three and four days ahead, which are searched in order
            // when tomorrow is closed; isNextDayClose switches that search on.
            var isNextDayClose = false;
            var plusOne = string.Empty;
            var plusTwo = string.Empty;
            var plusThree = string.Empty;
            var openingTime = DateTime.MinValue;
            var closingTime = DateTime.MinValue;
            // Compares the current time with today's first opening-time entry. More than an hour
            // before closing gives green "open", before opening gives red "closed", and the last
            // hour gives orange "closes soon"; any other time starts a search for the next
            // opening. If today has no entry or no usable times, the returned object keeps its
            // defaults.
            var currentTime = DateTime.Now;

            // This is the plain weekday name, so unlike GetOpeningMessageAndTime, holiday labels
            // are never matched here.
            var today = DateTime.Now.DayOfWeek.ToString();
            var statusAndTime = new LocalServiceWorkingHours();
            
           var businessDays = model.BusinessDays?.ToList();
            if (businessDays != null)
            {
                var item = businessDays.FirstOrDefault(x => x.Day.Equals(today, StringComparison.InvariantCultureIgnoreCase)); 
                
                if (item != null && item.OpeningTimes!=null)
                {
                    var openingTimes = item.OpeningTimes?.FirstOrDefault();

                    if (openingTimes != null)
                    {
                        if (!string.IsNullOrEmpty(openingTimes.OpensAt) && !string.IsNullOrEmpty(openingTimes.ClosesAt))
                        {
                            // A format with no date part gives today's date at that time, so the
                            // parsed values compare directly with currentTime; a failed parse
                            // leaves DateTime.MinValue.
                            if (DateTime.TryParseExact(openingTimes.OpensAt, "HH:mm", CultureInfo.InvariantCulture,  DateTimeStyles.None, out DateTime parsedOpeningTime)) 
                            {
                                openingTime = parsedOpeningTime;
                            } 
                            if (DateTime.TryParseExact(openingTimes.ClosesAt, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedClosingTime))
                            {
                                closingTime = parsedClosingTime;
                            }

                            // Example with 09:00 to 17:30: at 10:00 this gives green "until 5:30
                            // pm", at 16:45 the orange branch gives "at 5:30 pm", and at 18:00 the
                            // next-day search runs.
                            if (openingTime < currentTime && closingTime > currentTime
                                && currentTime < closingTime.AddHours(-1))
                            {
                                statusAndTime.StatusColor = System.Drawing.Color.Green;
                                statusAndTime.StatusText = StringResource.open_now;
                                var openTimeOne = ConvertFromToTime(openingTimes.ClosesAt, "HH:mm");
                                statusAndTime.StatusTimes = "until " + openTimeOne;
                            }
                            else if (currentTime < openingTime)
                            {
                                statusAndTime.StatusColor = System.Drawing.Color.Red;
                                statusAndTime.StatusText = StringResource.closed_now;
                                var openTimeOne = ConvertFromToTime(openingTimes.OpensAt, "HH:mm");
                                statusAndTime.StatusTimes = "reopens at " + openTimeOne;
                                // Status is set true in each red closed outcome and left unchanged
                                // for open and closes-soon.
                                statusAndTime.Status = true;
                            }
                            else if (currentTime < closingTime && currentTime > closingTime.AddHours(-1))
                            {
                                statusAndTime.StatusColor = System.Drawing.Color.Orange;
                                statusAndTime.StatusText = StringResource.closes_soon;
                                var openTimeOne = ConvertFromToTime(openingTimes.ClosesAt, "HH:mm");
                                statusAndTime.StatusTimes = "at " + openTimeOne;
                            }
                            else
                            {
                                // next day
                                var nextDayOpeningHours = businessDays.FirstOrDefault(x =>
                                    x.Day == currentTime.AddDays(1).DayOfWeek.ToString());
                                // This runs after today's closing time, so the reopen time
                                // given is the next day's.
                                var nextDayOpeningTime = nextDayOpeningHours?.OpeningTimes?.FirstOrDefault();
                                // Tomorrow is matched by exact, case-sensitive Day equality. Here
                                // both tomorrow's entry and its first time exist: a missing
                                // OpensAt or ClosesAt counts as closed tomorrow, otherwise
                                // tomorrow's opening time is shown.
                                if (nextDayOpeningTime != null)
                                {
                                    if (string.IsNullOrEmpty(nextDayOpeningTime.OpensAt) ||
                                        string.IsNullOrEmpty(nextDayOpeningTime.ClosesAt))
                                    {
                                        //both null so not opening next day etc. so find out what's the next open day
                                        isNextDayClose = true;
                                        plusOne = currentTime.AddDays(2).DayOfWeek.ToString();
                                        plusTwo = currentTime.AddDays(3).DayOfWeek.ToString();
                                        plusThree = currentTime.AddDays(4).DayOfWeek.ToString();
                                    }
                                    else
                                    {
                                        statusAndTime.StatusColor = System.Drawing.Color.Red;
                                        statusAndTime.StatusText = StringResource.closed_now;
                                        var openTimeOne =
                                            ConvertFromToTime(nextDayOpeningTime.OpensAt, "HH:mm");
                                        statusAndTime.StatusTimes = "reopens at " + openTimeOne;
                                        statusAndTime.Status = true;
                                    }
                                }
                                else if (nextDayOpeningHours != null &&
                                         nextDayOpeningHours.OpeningTimes == null)
                                {
                                    // Tomorrow listed with no OpeningTimes at all also counts as
                                    // closed. An entry whose OpeningTimes list is empty matches
                                    // none of these branches, so the status keeps its defaults.
                                    isNextDayClose = true;
                                    plusOne = currentTime.AddDays(2).DayOfWeek.ToString();
                                    plusTwo = currentTime.AddDays(3).DayOfWeek.ToString();
                                    plusThree = currentTime.AddDays(4).DayOfWeek.ToString();
                                }
                                else if (nextDayOpeningHours == null && businessDays.Count() <= 6)
                                {
                                    // next day is empty
                                    var dayTwo = businessDays.FirstOrDefault(x =>
                                        x.Day == currentTime.AddDays(2).DayOfWeek.ToString());
                                    // This is reached only when tomorrow has no entry and at most
                                    // six days are listed. The look-ahead starts only if the day
                                    // after tomorrow has an OpensAt, and because plusOne is that
                                    // same day, that day is the one reported.
                                    if (dayTwo?.OpeningTimes != null)
                                    {
                                        var dayTwoOpenTimes = dayTwo.OpeningTimes.FirstOrDefault();
                                        if (!string.IsNullOrEmpty(dayTwoOpenTimes?.OpensAt))
                                        {
                                            isNextDayClose = true;
                                            plusOne = currentTime.AddDays(2).DayOfWeek.ToString();
                                            plusTwo = currentTime.AddDays(3).DayOfWeek.ToString();
                                            plusThree = currentTime.AddDays(4).DayOfWeek.ToString();
                                        }
                                    }
                                }

                                // Tries days +2, +3 and +4 in order and reports the first with a
                                // non-empty OpensAt; if none has one, the status keeps its
                                // defaults. Example: closing on Friday evening with Saturday blank
                                // and Sunday closed, a Monday opening at 09:00 gives "reopens
                                // Monday at 9 am".
                                if (isNextDayClose)
                                {
                                    // for one day close only
                                    if (!string.IsNullOrEmpty(businessDays.FirstOrDefault(x => x.Day == plusOne)
                                        ?.OpeningTimes?.FirstOrDefault()?.OpensAt))
                                    {
                                        SetStatus(model, plusOne, statusAndTime);
                                    }
                                    // for two day close
                                    else if (!string.IsNullOrEmpty(businessDays.FirstOrDefault(x => x.Day == plusTwo)
                                        ?.OpeningTimes?.FirstOrDefault()?.OpensAt))
                                    {
                                        SetStatus(model, plusTwo, statusAndTime);
                                    }
                                    // for three day close
                                    else if (!string.IsNullOrEmpty(businessDays.FirstOrDefault(x => x.Day == plusThree)
                                        ?.OpeningTimes?.FirstOrDefault()?.OpensAt))
                                    {
                                        SetStatus(model, plusThree, statusAndTime);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return statusAndTime;
        }

        /// <summary>
        /// Writes a red closed status that names the reopening weekday. It searches
        /// model.BusinessDays again by exact Day, so it relies on the caller having already found
        /// an entry for weekDay; the name comes from that entry's Day, giving for example "reopens
        /// Monday at 9 am".
        /// </summary>
        static void SetStatus(CustomerServicePointModel model, string weekDay, LocalServiceWorkingHours statusAndTime)
        {
            var nextOpeningDay = model.BusinessDays.FirstOrDefault(x => x.Day == weekDay)?.OpeningTimes?.FirstOrDefault();
            if (nextOpeningDay != null)
            {
                statusAndTime.StatusColor = System.Drawing.Color.Red;
                statusAndTime.StatusText = StringResource.closed_now;
                var openTimeOne =
                    ConvertFromToTime(nextOpeningDay.OpensAt, "HH:mm");
                statusAndTime.StatusTimes = "reopens "+model.BusinessDays.FirstOrDefault(x => x.Day == weekDay).Day +" at "+ openTimeOne;
                statusAndTime.Status = true;
            }
        }

        /// <summary>
        /// Reformats a time string from inputFormat into lower-case 12-hour text and drops the
        /// minutes when they are zero: "09:00" gives "9 am" and "13:05" gives "1:05 pm". Input that
        /// fails to parse stays DateTime.MinValue and comes out as "12 am".
        /// </summary>
        public static string ConvertFromToTime(string timeHour, string inputFormat)
        {
            var localDateTime = DateTime.MinValue;

            var time = string.Empty;

            if (DateTime.TryParseExact(timeHour, inputFormat,CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedTime))
            {
                localDateTime = parsedTime;
            }
            
            if (localDateTime.Minute == 0)
            {
                time = localDateTime.ToString("h tt", CultureInfo.InvariantCulture);
            }
            else
            {
                time = localDateTime.ToString("h:mm tt", CultureInfo.InvariantCulture);
            }

            return time.ToLower();
        }

        /// <summary>
        /// Returns today's weekday name, or a holiday label on 24 or 31 December; a non-zero offset
        /// checks the date that many days from now instead.
        /// </summary>
        static string GetDay(int nextDayOffset = 0)
        {
            var day = string.Empty;
            var currentDay = nextDayOffset == 0 ? DateTime.Now : DateTime.Now.AddDays(nextDayOffset);

            if (currentDay.Month == 12 && currentDay.Day == 24)
            {
                day = ChristmasEve;
            }
            else if (currentDay.Month == 12 && currentDay.Day == 31)
            {
                day = NewYearsEve;
            }
            else
            {
                day = currentDay.DayOfWeek.ToString();
            }

            return day;
        }

        /// <summary>
        /// Copies the service point into an OfficeLocation of type "DO". OfficeDetails and
        /// Facilities are copied only when OfficeDetails is present, and Facilities must then be
        /// non-null. Each business day is copied with all its opening times, and a day with none
        /// gets one entry whose opening and closing fields both hold the closed resource text.
        /// LocationDetails must be non-null.
        /// </summary>
        public static OfficeLocation LocalToServicesNearYouModel(CustomerServicePointModel model)
        {
            var outputModel = new OfficeLocation
            {
                BusinessDays = new List<Businessday>(),
                Facilities = new List<string>(),
                LocationDetails = new Locationdetails(),
                OfficeDetails = new Officedetails(),
                Type = "DO"
            };
                
            if (model.OfficeDetails != null)
            {
                outputModel.OfficeDetails.Name = model.OfficeDetails.Name;
                outputModel.OfficeDetails.Address1 = model.OfficeDetails.AddressLine1;
                outputModel.OfficeDetails.Address2 = model.OfficeDetails.AddressLine2;
                outputModel.OfficeDetails.Address3 = model.OfficeDetails.AddressLine3;
                outputModel.OfficeDetails.Address4 = model.OfficeDetails.AddressLine4;
                outputModel.OfficeDetails.Address5 = model.OfficeDetails.AddressLine5;
                outputModel.OfficeDetails.Postcode = model.OfficeDetails.Postcode;
                outputModel.Facilities = model.Facilities.ToList();
            }

            foreach (var item in model.BusinessDays)
            {
                var businessDay = new Businessday();
                businessDay.BusinessDay = item.Day;
                if(item.OpeningTimes!=null && item.OpeningTimes.Any()) {
                    foreach (var timeItem in item.OpeningTimes)
                    {
                        var openTime = new Openingtime();
                        openTime.OpensAt = timeItem.OpensAt;
                        openTime.ClosesAt = timeItem.ClosesAt;
                        businessDay.OpeningTimes.Add(openTime);
                    }
                }
                else
                {
                    var openTime=new Openingtime();
                    openTime.OpensAt = StringResource.closed;
                    openTime.ClosesAt = StringResource.closed;
                    businessDay.OpeningTimes.Add(openTime);
                }

                outputModel.BusinessDays.Add(businessDay);
            }
            
            double latitude = 0;
            // Coordinates are parsed with invariant culture, allowing a sign, a decimal point, an
            // exponent and thousands separators; text that fails to parse gives 0.
            double.TryParse(model.LocationDetails.Latitude, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out latitude);

            double longitude = 0;
            double.TryParse(model.LocationDetails.Longitude, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out longitude);
                    
            outputModel.LocationDetails.Latitude = latitude;
            outputModel.LocationDetails.Longitude = longitude;
            outputModel.LocationDetails.Distance = (float)model.LocationDetails.Distance;

            return outputModel;
        }
    }
}
