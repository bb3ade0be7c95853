/*
 * Turns web-service strings into display text: opening hours, dates and times in fixed patterns,
 * and tracking location names. Each date formatter returns an empty string for blank input and,
 * when Convert.ToDateTime cannot parse the text, returns the text unchanged, so callers always get
 * something to show. Parsing and the output day and month names follow the current culture.
 */
using Library.SelveTor.Portable.Models.WebService;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Portable.Utils
{
    public class FormatJsonModel
    {
        /// <summary>
        /// Hour without a leading zero plus AM/PM designator, e.g. "2:05 PM".
        /// </summary>
        public const string timeFormat = "h:mm tt";
        private const string dateFormat = "dd MMMM yyyy";
        private const string dateAndTimeFormat = "dd MMMM yyyy h:mm tt";
        private const string dayDateHourFormat = "dddd dd MMMM, h:mm tt";
        private const string dayDateHourFormat2 = "dddd d MMMM yyyy, h:mm tt";
        private const string progressSection = "dddd dd MMMM";

        /// <summary>
        /// Keeps the first two colon-separated parts of each time, so "09:00:00" and "17:30:00"
        /// give "09:00-17:30". If either time has no colon, both are joined as given. OpeningTime
        /// and ClosingTime must be non-null.
        /// </summary>
        public static string FormatOpeningClosingTimePostOffice(LocalCollectOpeningHour openingHours)
        {
            char colonSeparator = ':';
            string[] openingTimeParts = openingHours.OpeningTime.Split(colonSeparator);
            string[] closinTimeParts = openingHours.ClosingTime.Split(colonSeparator);

            if (openingTimeParts.Length >= 2 && closinTimeParts.Length >= 2)
            {
                return openingTimeParts[0] + colonSeparator + openingTimeParts[1] + "-" + closinTimeParts[0] + colonSeparator + closinTimeParts[1];
            }
            return openingHours.OpeningTime + "-" + openingHours.ClosingTime;
        }

        /// <summary>
        /// Only the first entry is used; an empty list gives an empty string.
        /// </summary>
        public static string FormatOpeningClosingTimeCustomerServicePoint(List<CustomerServicePointOpeningTime> openingTimes)
        {
            if (openingTimes.Count > 0)
            {
                var openingTime = openingTimes[0];
                return openingTime.OpensAt + "-" + openingTime.ClosesAt;
            }

            return string.Empty;
        }

        /// <summary>
        /// Output is the weekday, two-digit day and full month name, with no year.
        /// </summary>
        public static string FormatProgressSection(string dateToFormat)
        {
            if (string.IsNullOrWhiteSpace(dateToFormat))
            {
                return string.Empty;
            }

            try
            {
                return Convert.ToDateTime(dateToFormat).ToString(progressSection);
            }
            catch (Exception)
            {
                return dateToFormat;
            }
        }


        public static string FormatTime(string timeToFormat)
        {
            if (string.IsNullOrWhiteSpace(timeToFormat))
            {
                return string.Empty;
            }

            try
            {
                return Convert.ToDateTime(timeToFormat).ToString(timeFormat);
            }
            catch (Exception)
            {
                return timeToFormat;
            }
        }

        /// <summary>
        /// Output is the two-digit day, full month name and four-digit year.
        /// </summary>
        public static string FormatDate(string dateToFormat)
        {
            if (string.IsNullOrWhiteSpace(dateToFormat))
            {
                return string.Empty;
            }

            try
            {
                return Convert.ToDateTime(dateToFormat).ToString(dateFormat);
            }
            catch (Exception)
            {
                return dateToFormat;
            }
        }

        public static string FormatDateAndTime(string dateTimeToFormat)
        {
            if (string.IsNullOrWhiteSpace(dateTimeToFormat))
            {
                return string.Empty;
            }

            try
            {
                return Convert.ToDateTime(dateTimeToFormat).ToString(dateAndTimeFormat);
            }
            catch (Exception)
            {
                return dateTimeToFormat;
            }
        }


        /// <summary>
        /// Output is the weekday, two-digit day, full month name, then the hour and AM/PM after a
        /// comma, with no year.
        /// </summary>
        public static string FormatDayDateHour(string dayDateHourToFormat)
        {
            if (string.IsNullOrWhiteSpace(dayDateHourToFormat))
            {
                return string.Empty;
            }

            try
            {
                return Convert.ToDateTime(dayDateHourToFormat).ToString(dayDateHourFormat);
            }
            catch (Exception)
            {
                return dayDateHourToFormat;
            }
        }

        /// <summary>
        /// Like FormatDayDateHour, with the year and without the leading zero of the day, for
        /// tracking events that may be from another year.
        /// </summary>
        public static string FormatDayDateHour2(string dayDateHourToFormat)
        {
            if (string.IsNullOrWhiteSpace(dayDateHourToFormat))
            {
                return string.Empty;
            }

            try
            {
                return Convert.ToDateTime(dayDateHourToFormat).ToString(dayDateHourFormat2);
            }
            catch (Exception)
            {
                return dayDateHourToFormat;
            }
        }

        /// <summary>
        /// Loops because replacements do not overlap: one pass turns "a, , , b" into "a, , b", the
        /// next gives "a, b", and the third changes nothing and ends the loop.
        /// </summary>
        public static string RemoveCommaSpacesComma(string stringToFormat)
        {
            if (string.IsNullOrWhiteSpace(stringToFormat))
            {
                return string.Empty;
            }

            var newString = stringToFormat.Replace(", ,",",");
            while(newString != stringToFormat)
            {
                stringToFormat = newString;
                newString = newString.Replace(", ,", ",");
            }

            return stringToFormat;
        }

        /// <summary>
        /// Rewrites each space-separated word that parses as a date into the day, month and year
        /// pattern and keeps the other words as they are. A space is put before each period first
        /// so a date followed by a full stop still parses, and the final Replace joins the period
        /// back on.
        /// </summary>
        public static string FormatDateFromInsideString(string stringToFormat)
        {
            if (string.IsNullOrWhiteSpace(stringToFormat))
            {
                return string.Empty;
            }

            try
            {
                stringToFormat = stringToFormat.Replace(".", " .");
                string[] parts = stringToFormat.Split(' ');
                string newFormattedStringToReturn = string.Empty;


                foreach (var part in parts)
                {
                    try
                    {
                        // A word that does not parse throws here and is kept unchanged by the
                        // catch below.
                        var formattedDate = Convert.ToDateTime(DateTime.Parse(part)).ToString(dateFormat);
                        newFormattedStringToReturn += string.IsNullOrEmpty(newFormattedStringToReturn)
                            ? formattedDate
                            : " " + formattedDate;
                    }
                    catch (Exception)
                    {
                        newFormattedStringToReturn += string.IsNullOrEmpty(newFormattedStringToReturn) 
                            ? part
                            : " " + part;
                    }
                }

                return newFormattedStringToReturn.Replace(" .", ".");
            }
            catch (Exception)
            {
                return stringToFormat;
            }
        }

        /// <summary>
        /// Whole-word and case-sensitive matches only, and only the first abbreviation found in
        /// this order is expanded: "LEEDS MC" becomes "LEEDS Mail Centre", but text holding both DO
        /// and RDC gets only DO expanded.
        /// </summary>
        public static string FormatLocationNames(string stringToFormat)
        {
            if (string.IsNullOrWhiteSpace(stringToFormat))
            {
                return string.Empty;
            }

            if(Regex.IsMatch(stringToFormat, @"\bDO\b"))
            {
                stringToFormat = Regex.Replace(stringToFormat, @"\bDO\b", "Delivery Office");
            }
            else if (Regex.IsMatch(stringToFormat, @"\bPDO\b"))
            {
                stringToFormat = Regex.Replace(stringToFormat, @"\bPDO\b", "Delivery Office");
            }
            else if (Regex.IsMatch(stringToFormat, @"\bSPDO\b"))
            {
                stringToFormat = Regex.Replace(stringToFormat, @"\bSPDO\b", "Delivery Office");
            }
            else if (Regex.IsMatch(stringToFormat, @"\bSUDO\b"))
            {
                stringToFormat = Regex.Replace(stringToFormat, @"\bSUDO\b", "Delivery Office");
            }
            else if (Regex.IsMatch(stringToFormat, @"\bRDC\b"))
            {
                stringToFormat = Regex.Replace(stringToFormat, @"\bRDC\b", "Regional Distribution Centre");
            }
            else if (Regex.IsMatch(stringToFormat, @"\bMC\b"))
            {
                stringToFormat = Regex.Replace(stringToFormat, @"\bMC\b", "Mail Centre");
            }
            else if (Regex.IsMatch(stringToFormat, @"\bLANGLEY HWDC\b"))
            {
                stringToFormat = stringToFormat.Replace("LANGLEY HWDC", "Heathrow Worldwide Distribution Centre");
            }

            return stringToFormat;
        }

        /// <summary>
        /// Joins with ": " when both are present; otherwise returns whichever one is present, or an
        /// empty string if neither is.
        /// </summary>
        public static string FormatLocationDateAndTimeDisplay(string locationName, string eventDateTime)
        {
            if (string.IsNullOrWhiteSpace(locationName) && string.IsNullOrWhiteSpace(eventDateTime))
            {
                return string.Empty;
            }

            if (string.IsNullOrWhiteSpace(locationName))
            {
                return eventDateTime;
            }

            if (string.IsNullOrWhiteSpace(eventDateTime))
            {
                return locationName;
            }

            return locationName + ": " + eventDateTime;
        }
    }
}
