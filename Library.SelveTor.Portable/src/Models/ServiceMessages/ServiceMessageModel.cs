/*
 * Static, process-wide cache of service messages plus the time of the last API query.
 * SetCachedServiceMessages stores both, CanRefreshServiceMessages reports whether 300 seconds have
 * passed since that query, and GetCachedServiceMessages filters the cache by page, message-centre
 * flag, anonymous access and the current time window.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Resources;
using Library.SelveTor.Portable.Services.Api;
using Library.SelveTor.Portable.Services.Api.Client;
using Library.SelveTor.Portable.Utils;
using System.Text.Json;

namespace Library.SelveTor.Portable.Models.ServiceMessages
{
    /// <summary>
    /// Class holding service messages retrieved from V2 server via CMS web API.
    /// </summary>
    public static class ServiceMessageModel
    {
        #region Public properties
        public static bool NewMessageInMessageCenter { get; set; } = false;
        #endregion

        #region Private properties
        // Support for Service messages
        private const int apiQueryIntervalSeconds = 300;
        /// <summary>
        /// Journeys whose messages anonymous users may see; messages without a journey are shown to
        /// them too.
        /// </summary>
        private static List<JourneyType> _journeysEnabledForAnonymousUsers = new List<JourneyType>
        {
            JourneyType.Stamps, JourneyType.Tracking, JourneyType.Redelivery
        };
        private static DateTime? _previousApiQueryDateTime;
        private static List<ServiceMessage> _cachedServiceMessages;

        #endregion

        #region Public methods

        /// <summary>
        /// True when nothing is cached or no query time is recorded; otherwise true only once 300
        /// seconds have passed, e.g. queried at 10:00:00 gives false at 10:04:59 and true at
        /// 10:05:01.
        /// </summary>
        public static bool CanRefreshServiceMessages()
        {
            // If call the API again within a configurable amount of seconds from the previous API query return false;
            // otherwise, return true.
            return _cachedServiceMessages != null &&
                   _previousApiQueryDateTime.HasValue && _previousApiQueryDateTime.Value != DateTime.MinValue
                ? DateTime.Now > _previousApiQueryDateTime.Value.AddSeconds(apiQueryIntervalSeconds)
                : true;
        }

        /// <summary>
        /// Returns a new filtered list, or an empty list before anything is cached; a null filter
        /// argument means no filtering on that field.
        /// </summary>
        public static List<ServiceMessage> GetCachedServiceMessages(bool isAnonymousUser, InformationMessagePageIds? pageId = null, bool? showInMessageCenter = null)
        {
            if (_cachedServiceMessages == null)
                return new List<ServiceMessage>();

            // The window includes StartTime and excludes EndTime, and messages with either time
            // left at MinValue are dropped.
            return _cachedServiceMessages?.Where(x =>
                (!showInMessageCenter.HasValue || x.ShowInMessageCentre == showInMessageCenter) &&
                (!pageId.HasValue || ((int?)pageId) == x.ServiceMessagePageId) &&
                (!isAnonymousUser || !x.JourneyTypeId.HasValue || _journeysEnabledForAnonymousUsers.Contains(x.JourneyTypeId.Value)) &&
                x.StartTime != DateTime.MinValue &&
                x.EndTime != DateTime.MinValue &&
                DateTime.Now >= x.StartTime &&
                DateTime.Now < x.EndTime)?.ToList();
        }

        /// <summary>
        /// Stores the caller's list reference and time; comparisons use DateTime.Now, so pass local
        /// time.
        /// </summary>
        public static void SetCachedServiceMessages(List<ServiceMessage> apiServiceMessages, DateTime apiQueryDate)
        {
            _cachedServiceMessages = apiServiceMessages;
            _previousApiQueryDateTime = apiQueryDate;
        }
        #endregion
    }
}
