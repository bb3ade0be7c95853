/*
 * Decides whether a notifications reminder is due, using the stored reminder time, which is kept
 * as DateTime ticks in a string; long.Parse throws on a null or non-numeric value.
 */
using System;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.HelperGeneral
{
    public class PushNotificationHelper
    {
        public static bool ShowNotificationReminderMonthInAdvance()
        {
            var reminderTicks = PreferencesHelper.GetDeviceNotificationsReminder();
            var reminderDate = new DateTime(long.Parse(reminderTicks));
            // Stored ticks of 0 (DateTime.MinValue) give false. Otherwise the result is true only
            // once a full month has passed since the stored time. Example: a time stored 40 days
            // ago gives true, one stored 20 days ago gives false.
            if (DateTime.Compare(DateTime.Now, reminderDate) > 0 && reminderDate != DateTime.MinValue)
            {
                reminderDate = reminderDate.AddMonths(1);
                return DateTime.Compare(DateTime.Now, reminderDate) > 0;
            }
            return false;
        }

        public static bool ShowNotificationReminder()
        {
            var reminderTicks = PreferencesHelper.GetDeviceNotificationsReminder();
            var reminderDate = new DateTime(long.Parse(reminderTicks));
            // Ticks of 0 give DateTime.MinValue, so in that case this is always true.
            return DateTime.Compare(DateTime.Now, reminderDate) > 0;
        }
    }
}
