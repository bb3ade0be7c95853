/*
 * Reads customer experience centre opening hours from the static HelpOpeningHourInstance, which
 * must be assigned elsewhere first; while it is null, the methods that read it return false or an
 * empty string. Adjusted holiday days are taken only from the first holiday period, while the
 * display-period check scans every period. The status methods pick today's normal or adjusted
 * hours, parse them and pass them to GetCallCentreOpenStatus, which returns closed, closes soon or
 * open. Two string extensions reformat yyyy-MM-dd dates and HH:mm times for display.
 */
using System;
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using static Library.SelveTor.Portable.SharedResources.StringResource;


namespace Library.SelveTor.Portable.Utils;

public static class HelpOpeningHoursHelper
{
    #region Properties
    //Holiday Hours Json API
    public static HelpOpeningHourResponseModel HelpOpeningHourInstance;
    #endregion

    #region MethodsIndependatOfHttpClient

    public static string GetHolidayHoursTitleString()
    {
        if (HelpOpeningHourInstance != null)
        {
            if (HelpOpeningHourInstance.HolidayPeriods?.Count > 0)
            {
                return HelpOpeningHourInstance.HolidayPeriods[0].Title;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Check for To and From Date
    /// </summary>
    /// <returns>returns true if the current date is within the To and From of the display period</returns>
    public static bool IsCurrentDateWithinDisplayPeriod()
    {
        // DateTime comparison ignores Kind, so the parsed period bounds are compared with this UTC
        // value as plain ticks.
        var todayDate = DateTime.Now.ToUniversalTime();

        if (HelpOpeningHourInstance != null)
        {
            if (HelpOpeningHourInstance.HolidayPeriods?.Count > 0)
            {
                var tempHolidayPeriodModel = HelpOpeningHourInstance.HolidayPeriods;
                for (int index = 0; index < tempHolidayPeriodModel.Count; index++)
                {
                    // A period whose start or end does not parse is skipped, and the loop goes on
                    // to the next one.
                    if (DateTime.TryParse(tempHolidayPeriodModel[index].DisplayPeriod.StartDate, out var candidateStart))
                    {
                        if (DateTime.TryParse(tempHolidayPeriodModel[index].DisplayPeriod.EndDate, out var candidateEnd))
                        {
                            // The start is inclusive and the end exclusive; an end given as a date
                            // alone parses to midnight, so that day itself falls outside.
                            if (candidateStart <= todayDate && todayDate < candidateEnd) //the last day is excluded
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Check if the current date is within the adjusted date.
    /// </summary>
    /// <returns>returns true if the today date is in the date matches the holiday day indicatd in AdjustedOpeningTimes.day.</returns>
    public static bool IsCurrentDateWithinHolidaySeason()
    {

        var todayDate = DateTime.Now.ToUniversalTime();

        if (HelpOpeningHourInstance != null)
        {
            if (HelpOpeningHourInstance.HolidayPeriods?.Count > 0)
            {
                // Only the first holiday period's adjusted days are checked, and only the date
                // parts are compared, so any time of day matches.
                var tempOpeningTimes = HelpOpeningHourInstance.HolidayPeriods[0].AdjustedOpeningTimes;
                if (tempOpeningTimes?.Count > 0)
                {
                    for (int index = 0; index < tempOpeningTimes.Count; index++)
                    {
                        if (DateTime.TryParse(tempOpeningTimes[index].Day, out var localizedDate))
                        {
                            if (todayDate.Date.CompareTo(localizedDate.Date) == 0)
                            {
                                return true;
                            }
                        }
                    }
                }

            }
        }
        return false;
    }

    /// <summary>
    /// Returns the adjusted opening times of the holiday period from today onwards.
    /// </summary>
    public static List<CustomerExperienceCenterAdjustedOpeningTime> GetHolidayPeriodDisplayDates(CustomerExperienceCenterHolidayPeriod holiday)
    {

        var todayDate = DateTime.Now.ToUniversalTime();
        var retList = new List<CustomerExperienceCenterAdjustedOpeningTime>();

        // Keeps the days from today onwards in their original order and skips any Day that does
        // not parse.
        for (int index = 0; index < holiday.AdjustedOpeningTimes.Count; index++)
        {
            if (DateTime.TryParse(holiday.AdjustedOpeningTimes[index].Day, out var localizedDate))
            {
                if (localizedDate.Date.CompareTo(todayDate.Date) >= 0)
                {
                    retList.Add(holiday.AdjustedOpeningTimes[index]);
                }
            }
        }

        return retList;
    }

    /// <summary>
    /// Checks if the date string sent as parameter matches with the current date
    /// </summary>
    public static bool IsTodaysDate(string date)
    {
        var todayDate = DateTime.Now.ToUniversalTime();

        if (DateTime.TryParse(date, out var localizedDate))
        {
            if (todayDate.Date.CompareTo(localizedDate.Date) == 0)
            {
                return true;
            }
        }
        return false;
    }

    public static string GetCallCentreOpenStatus(DateTime startTime, DateTime endTime)
    {
        var todayDateTime = DateTime.Now.ToUniversalTime();
        // During daylight saving the UTC time is moved forward one hour, so 09:30 UTC in summer is
        // compared as 10:30.
        if (DateTime.Now.IsDaylightSavingTime())
        {
            todayDateTime = todayDateTime.AddHours(1);
        }
        // The bounds come from time-only strings, which DateTime.TryParse places on today's date,
        // so comparing the full values works as a time-of-day check.
        if (todayDateTime < startTime || todayDateTime > endTime)
        {
            return StringResource.closed_now;
        }
        else if (startTime <= todayDateTime && todayDateTime <= endTime)
        {
            // The last hour before closing counts as closing soon: with hours 08:00 to 18:00,
            // 17:30 gives closes_soon, 12:00 gives open_now and 18:30 gives closed_now.
            if (endTime.AddHours(-1) <= todayDateTime && todayDateTime <= endTime)
            {
                return StringResource.closes_soon;
            }
            else
            {
                return StringResource.open_now;
            }
        }
        return string.Empty;
    }

    public static string GetCustomerExperienceCentreStatus(bool isHolidayPeriod)
    {
        if (HelpOpeningHourInstance != null)
        {
            if (isHolidayPeriod)
            {
                if (HelpOpeningHourInstance.HolidayPeriods != null && HelpOpeningHourInstance.HolidayPeriods.Count > 0)
                {
                    // Holiday mode uses only the first holiday period and gives an empty string
                    // when today has no matching entry there.
                    return GetStatusDuringHolidayPeriod(HelpOpeningHourInstance.HolidayPeriods[0]);
                }
            }
            else
            {
                // The day of the week is taken from UTC and selects Sunday, Saturday or weekday
                // hours; a missing entry or times that do not parse lead to the empty result.
                var albaninaTimeUtcTime = DateTime.Now.ToUniversalTime();
                if (albaninaTimeUtcTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    if (HelpOpeningHourInstance.NormalHours.Sunday != null)
                    {
                        if (DateTime.TryParse(HelpOpeningHourInstance.NormalHours.Sunday.From, out DateTime startTime) && DateTime.TryParse(HelpOpeningHourInstance.NormalHours.Sunday.To, out DateTime endTime))
                        {
                            return GetCallCentreOpenStatus(startTime, endTime);
                        }
                    }
                }
                else if ((albaninaTimeUtcTime = DateTime.Now.ToUniversalTime()).DayOfWeek == DayOfWeek.Saturday)
                {
                    if (HelpOpeningHourInstance.NormalHours.Saturday != null)
                    {
                        if (DateTime.TryParse(HelpOpeningHourInstance.NormalHours.Saturday.From, out DateTime startTime) && DateTime.TryParse(HelpOpeningHourInstance.NormalHours.Saturday.To, out DateTime endTime))
                        {
                            return GetCallCentreOpenStatus(startTime, endTime);
                        }
                    }
                }
                else
                {
                    if (HelpOpeningHourInstance.NormalHours.Weekday != null)
                    {
                        if (DateTime.TryParse(HelpOpeningHourInstance.NormalHours.Weekday.From, out DateTime startTime) && DateTime.TryParse(HelpOpeningHourInstance.NormalHours.Weekday.To, out DateTime endTime))
                        {
                            return GetCallCentreOpenStatus(startTime, endTime);
                        }
                    }
                }
            }
        }

        return string.Empty;
    }

    public static string GetStatusDuringHolidayPeriod(CustomerExperienceCenterHolidayPeriod holiday)
    {
        for (int index = 0; index < holiday.AdjustedOpeningTimes.Count; index++)
        {
            if (DateTime.TryParse(holiday.AdjustedOpeningTimes[index].Day, out var localizedDate))
            {
                var todayLocalDate = DateTime.Now.ToUniversalTime().Date;
                if (todayLocalDate.CompareTo(localizedDate.Date) == 0)
                {
                    // Status is compared without regard to case. An adjusted_hours day uses its
                    // own From and To; a closed day gives closed_now at once; any other status
                    // lets the loop continue, and the method ends with an empty string.
                    if (string.Compare(holiday.AdjustedOpeningTimes[index].Status, StringResource.adjusted_hours, true) == 0)
                    {
                        if (DateTime.TryParse(holiday.AdjustedOpeningTimes[index].From, out DateTime startTime) && DateTime.TryParse(holiday.AdjustedOpeningTimes[index].To, out DateTime endTime))
                        {
                            return GetCallCentreOpenStatus(startTime, endTime);
                        }
                    }
                    else
                    {
                        if (string.Compare(holiday.AdjustedOpeningTimes[index].Status, StringResource.closed, true) == 0)
                        {
                            return StringResource.closed_now;
                        }
                    }
                }
            }
        }

        return string.Empty;
    }


    public static string GetTodayOpeningHourString()
    {
        var todayDate = DateTime.Now.ToUniversalTime();

        if (HelpOpeningHourInstance != null)
        {
            if (HelpOpeningHourInstance.HolidayPeriods?.Count > 0)
            {
                var tempOpeningTimes = HelpOpeningHourInstance.HolidayPeriods[0].AdjustedOpeningTimes;
                if (tempOpeningTimes?.Count > 0)
                {
                    for (int index = 0; index < tempOpeningTimes.Count; index++)
                    {
                        if (DateTime.TryParse(tempOpeningTimes[index].Day, out var localizedDate))
                        {
                            if (todayDate.Date.CompareTo(localizedDate.Date) == 0)
                            {
                                // A closed day gives the formatted date plus the closed text; any
                                // other status is shown with its From and To times, and times that
                                // do not parse come out empty.
                                if (string.Compare(tempOpeningTimes[index].Status, StringResource.closed, true) == 0)
                                {
                                    return tempOpeningTimes[index].Day.ConvertToSpecifiedDateFormat("dd MMM yyyy") + ": " + StringResource.closed;
                                }

                                return tempOpeningTimes[index].Day.ConvertToSpecifiedDateFormat("dd MMM yyyy") + ": " + tempOpeningTimes[index].From.ConvertTo12HourTimeFormat() + " to " + tempOpeningTimes[index].To.ConvertTo12HourTimeFormat();
                            }
                        }
                    }
                }

            }
        }

        return string.Empty;
    }

    public static string ConvertToSpecifiedDateFormat(this string dateString, string specifiedFormat)
    {
        string formattedDateString = string.Empty;
        string oldUsFormat = "yyyy-MM-dd";

        // Only exact yyyy-MM-dd input is accepted, and anything else gives an empty string; output
        // uses the invariant culture, so "dd MMM yyyy" has English month abbreviations.
        if (DateTime.TryParseExact(dateString, oldUsFormat, null, System.Globalization.DateTimeStyles.None, out var retDate))
        {
            formattedDateString = retDate.ToString(specifiedFormat, System.Globalization.CultureInfo.InvariantCulture);
        }
        return formattedDateString;
    }


    public static string GetNormaOpeningHourString(string day)
    {
        if (HelpOpeningHourInstance != null)
        {
            if (HelpOpeningHourInstance.NormalHours != null)
            {
                // The day name must match exactly, with case; any other value, null included,
                // gives the Monday to Friday line.
                switch (day)
                {
                    case "Saturday":
                        return saturday + ": " + HelpOpeningHourInstance.NormalHours.Saturday.From.ConvertTo12HourTimeFormat() + " to " + HelpOpeningHourInstance.NormalHours.Saturday.To.ConvertTo12HourTimeFormat();
                    case "Sunday":
                        return sunday + ": " + HelpOpeningHourInstance.NormalHours.Sunday.From.ConvertTo12HourTimeFormat() + " to " + HelpOpeningHourInstance.NormalHours.Sunday.To.ConvertTo12HourTimeFormat();
                }
                return "Monday to Friday: " + HelpOpeningHourInstance.NormalHours.Weekday.From.ConvertTo12HourTimeFormat() + " to " + HelpOpeningHourInstance.NormalHours.Weekday.To.ConvertTo12HourTimeFormat();
            }
        }
        return string.Empty;
    }

    public static string ConvertTo12HourTimeFormat(this string time24Hour)
    {
        string time12HourString = string.Empty;
        string oldUsFormat = "HH:mm";

        // Example: "14:00" becomes "2 pm" and "09:30" becomes "9:30 am"; input not in exact HH:mm
        // form gives an empty string.
        if (DateTime.TryParseExact(time24Hour, oldUsFormat, null, System.Globalization.DateTimeStyles.None, out var retDate))
            if (retDate.Minute == 0)
            {
                time12HourString = retDate.ToString("h tt", System.Globalization.CultureInfo.InvariantCulture).ToLower();
            }
            else
            {
                time12HourString = retDate.ToString("h:mm tt", System.Globalization.CultureInfo.InvariantCulture).ToLower();
            }
        return time12HourString;
    }

    #endregion
}
