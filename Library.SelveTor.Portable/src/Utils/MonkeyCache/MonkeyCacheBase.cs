/*
 * Base for the cache classes: it gives the MonkeyCache barrel an application id when none is set,
 * and works out a lifetime that ends at the next local midnight.
 */
using MonkeyCache.FileStore;
using System;

namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    public class MonkeyCacheBase
    {
        /// <summary>
        /// Run this before Barrel.Current is used, since the barrel needs an ApplicationId. An id
        /// that is already set is kept.
        /// </summary>
        protected static void BarrelCheck()
        {
            if (string.IsNullOrEmpty(Barrel.ApplicationId))
            {
                Barrel.ApplicationId = AppApplicationId;
            }
        }

        protected const string AppApplicationId = "rm_barrel_key";

        /// <summary>
        /// Takes tomorrow's midnight minus now, so 22:30 gives 1 h 30 min. If that is not positive,
        /// 1 ms is returned, so the lifetime is never zero or negative.
        /// </summary>
        protected static TimeSpan TimeUntilMidnight()
        {
            var now = DateTime.Now;
            var amountOfTimeTillMidnight = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0).AddDays(1) - now;
            var isMidnightLaterInTime = amountOfTimeTillMidnight.TotalMilliseconds > 0;
            return isMidnightLaterInTime 
                ? amountOfTimeTillMidnight 
                : new TimeSpan(0, 0, 0, 0, 1);
        }
    }
}
