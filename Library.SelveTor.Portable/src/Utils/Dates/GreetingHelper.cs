/*
 * Builds a greeting from the device's local clock and the shared string resources.
 * GetGreeting(userName) wraps the parameterless GetGreeting, which asks TimeOfDayHelper for the
 * current period and picks the matching resource text. TimeOfDayHelper also formats the current
 * hour as a range.
 */
using System;

namespace Library.SelveTor.Portable.Utils.Dates
{
    public static class GreetingHelper
    {
        /// <summary>
        /// A null, empty or whitespace userName gets only the up-to-date text. Any other name gives
        /// the greeting, a comma, the name, a full stop and then that text.
        /// </summary>
        public static string GetGreeting(string userName)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return SharedResources.StringResource.your_all_up_to_date;
            }

            var greeting = GetGreeting();
            return $"{greeting}, {userName}. {SharedResources.StringResource.your_all_up_to_date}";
        }

        public static string GetGreeting()
        {
            var timeOfDay = TimeOfDayHelper.GetTimeOfDay();

            var greeting = string.Empty;
            // A TimeOfDay value other than these three leaves the greeting as an empty string.
            switch (timeOfDay)
            {
                case TimeOfDay.Morning:
                    greeting = SharedResources.StringResource.greeting_morning;
                    break;
                case TimeOfDay.Afternoon:
                    greeting = SharedResources.StringResource.greeting_afternoon;
                    break;
                case TimeOfDay.Evening:
                    greeting = SharedResources.StringResource.greeting_evening;
                    break;
            }

            return greeting;
        }
    }

    public class TimeOfDayHelper
    {
        /// <summary>
        /// Buckets the local hour: 0–11 is Morning, 12–17 is Afternoon and 18–23 is Evening, so
        /// hour 17 gives Afternoon and hour 18 gives Evening.
        /// </summary>
        public static TimeOfDay GetTimeOfDay()
        {
            var timeOfDay = TimeOfDay.Morning;

            var hour = DateTime.Now.Hour;

            if (hour >= 0 && hour < 12)
            {
                timeOfDay = TimeOfDay.Morning;
            }
            else if (hour >= 12 && hour < 18)
            {
                timeOfDay = TimeOfDay.Afternoon;
            }
            else
            {
                timeOfDay = TimeOfDay.Evening;
            }

            return timeOfDay;
        }

        /// <summary>
        /// Pads the current hour to two digits and builds that hour's span, so hour 9 gives "09:00
        /// - 09:59".
        /// </summary>
        public static string GetCurrentTimeHourRange()
        {
            return GetCurrentTimeHour() + ":00" + " - " + GetCurrentTimeHour() + ":59";
        }

        private static string GetCurrentTimeHour()
        {
            return $"{(DateTime.Now.Hour < 10 ? "0" : string.Empty)}{DateTime.Now.Hour}";
        }
    }
}
