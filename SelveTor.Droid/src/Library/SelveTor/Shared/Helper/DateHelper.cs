/*
 * Formats DateTime values into fixed English display strings, using the invariant culture so that
 * day names, month names and the am/pm marker do not follow the device locale.
 */
using System;
using System.Globalization;

namespace Library.SelveTor.Shared.Helper
{
    public class DateHelper
    {
        public static string GetDaySuffix(DateTime dateTime)
        {
            // Only days 1, 21, 31, 2, 22, 3 and 23 get a special suffix, so 11, 12 and 13 fall
            // through to "th".
            switch (dateTime.Day)
            {
                case 1:
                case 21:
                case 31:
                    return "st";
                case 2:
                case 22:
                    return "nd";
                case 3:
                case 23:
                    return "rd";
                default:
                    return "th";
            }
        }

        public static string LongDateWithDaySuffix(DateTime dateTime)
        {
            // The "__" is not a format specifier, so ToString copies it literally and it is then
            // replaced with the suffix; day 22 at 15:05 gives "<weekday> 22nd March, 03:05 pm".
            return string.Empty + dateTime.ToString("dddd d__ MMMM, hh:mm", CultureInfo.InvariantCulture).Replace("__", GetDaySuffix(dateTime)) + " " + dateTime.ToString("tt", CultureInfo.InvariantCulture).ToLower();
        }


        public static string LongDateWithoutDaySuffix(DateTime dateTime)
        {
            return string.Empty + dateTime.ToString("dd MMMM yyyy h:mm", CultureInfo.InvariantCulture) + " " + dateTime.ToString("tt", CultureInfo.InvariantCulture).ToLower();
        }

        public static string LongDateDayNameFirstWithoutDaySuffix(DateTime dateTime)
        {
            return string.Empty + dateTime.ToString("dddd d MMMM, h:mm", CultureInfo.InvariantCulture) + " " + dateTime.ToString("tt", CultureInfo.InvariantCulture).ToLower();
        }

        public static string ShortDate(DateTime? dateTime)
        {
            if (dateTime != null)
            {
                return dateTime.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            // Null gives an empty string rather than a placeholder date.
            return string.Empty;
        }
    }
}
