/*
 * Builds the list of short messages shown to a user about today's tracked parcels.
 * CreateNotifications keeps the items due today, or those with a recognised event dated today or
 * later. It groups them by postie name, estimated window and event outcome, and turns each group
 * into one sentence through CreateNotificationDate and CreateNotificationBody. When there is
 * nothing to report, it returns a greeting and a booking prompt instead. On every path the hosted
 * config's ticker messages are appended last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Library.SelveTor.Portable.Models.MyTrackedItems;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils.Dates;

namespace Library.SelveTor.Portable.Utils
{
    public static class TrackingNotificationHelper
    {
        #region Public Methods
        /// <summary>
        /// userName only feeds the greeting used when nothing is due today; the ticker messages
        /// come after either the parcel lines or the greeting.
        /// </summary>
        public static IEnumerable<string> CreateNotifications(List<VisitedMailPieces> trackedItems, RmHostedAppConfig rmHostedAppConfig, string userName = "")
        {
            List<string> notificationTextList = new();
            // Null input is handled before the filter below, because Enumerable.Where throws
            // ArgumentNullException on a null source.
            if (trackedItems is null || !trackedItems.Any())
            {
                notificationTextList.Add(GreetingHelper.GetGreeting(userName));
                notificationTextList.Add(StringResource.book_a_collection_for_0_were_coming_you_way_anyway);
                notificationTextList.AddRange(AddRmHostedAppConfigMessages(rmHostedAppConfig));
                return notificationTextList;
            }

            // This is a deferred LINQ query. Any() here and GroupBy below each enumerate it, so
            // the filter runs twice and reads DateTime.Now each time.
            var todaysShipments = GetTodaysMailpieces(trackedItems);
            if (!todaysShipments.Any())
            {
                notificationTextList.Add(GreetingHelper.GetGreeting(userName));
                notificationTextList.Add(StringResource.book_a_collection_for_0_were_coming_you_way_anyway);
                notificationTextList.AddRange(AddRmHostedAppConfigMessages(rmHostedAppConfig));
                return notificationTextList;
            }
            else
            {
                // Items share a group only when postie name, both window ends and event outcome
                // all match. A blank alias is replaced by the your_postie resource before
                // grouping, so unnamed posties merge. Tuple keys compare by value, so null window
                // ends group together.
                var groups = todaysShipments.GroupBy(x => (PostieAliasName: !string.IsNullOrWhiteSpace(x.PostieAliasName) ? x.PostieAliasName : StringResource.your_postie, StartOfEstimatedWindow: x.EstimatedDelivery?.StartOfEstimatedWindow, EndOfEstimatedWindow: x.EstimatedDelivery?.EndOfEstimatedWindow, EventType: GetEventType(x.LastEventCode)));

                foreach (var group in groups)
                {
                    var tempMailPieces = group.ToArray();
                    // One item gives "1 parcel" and three give "3 parcels"; this wording is built
                    // here rather than taken from StringResource.
                    var itemCountText = $"{tempMailPieces.Length} parcel{(tempMailPieces.Length > 1 ? "s" : string.Empty)}";
                    notificationTextList.Add(CreateNotification(group.Key.PostieAliasName, group.Key.StartOfEstimatedWindow, group.Key.EndOfEstimatedWindow, group.Key.EventType, itemCountText));
                }

                notificationTextList.AddRange(AddRmHostedAppConfigMessages(rmHostedAppConfig));
                return notificationTextList;
            }
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Lowercases only the letter after the first space, so "Your Postie" becomes "Your
        /// postie". A leading space, no space, or a space at the end leaves the text unchanged.
        /// </summary>
        private static string ConvertAliasNameToLower(string aliasName)
        {
            int splitIndex = aliasName.IndexOf(" ", 0);
            if (splitIndex > 0 && splitIndex + 1 < aliasName.Length && char.IsUpper(aliasName[splitIndex + 1]))
            {
                StringBuilder stringBuilder = new(aliasName);
                stringBuilder[splitIndex + 1] = char.ToLower(aliasName[splitIndex + 1]);
                return stringBuilder.ToString();
            }
            return aliasName;
        }

        /// <summary>
        /// True only when the event is dated today or later by the local clock and the code names
        /// an EventCode member, ignoring case; a null date gives false.
        /// </summary>
        private static bool IsNotifiableEvent(string eventCode, DateTime? eventDateTime)
        {
            if (eventDateTime.HasValue && eventDateTime.Value.Date >= DateTime.Now.Date)
            {
                // Compares against each enum name's text rather than parsing, so a numeric string
                // such as "3" never matches here.
                return Enum.GetValues(typeof(EventCode)).Cast<EventCode>().Any(x => x.ToString().Equals(eventCode, StringComparison.InvariantCultureIgnoreCase));
            }
            return false;
        }

        /// <summary>
        /// An item qualifies either by an estimated date of today or by a recognised recent event,
        /// so a delivered item with an older estimate still appears.
        /// </summary>
        private static IEnumerable<VisitedMailPieces> GetTodaysMailpieces(IEnumerable<VisitedMailPieces> mailpieces)
        {
            // A missing EstimatedDelivery is treated as having no estimated date, as in the
            // grouping key.
            return mailpieces.Where(x => (x.EstimatedDelivery?.Date.HasValue == true && x.EstimatedDelivery.Date.Value.Date == DateTime.Now.Date) || IsNotifiableEvent(x.LastEventCode, x.LastEventDateTime));
        }

        /// <summary>
        /// Times use "h:mm tt" in the current culture. For example, 9:05 and 13:30 give "between
        /// 9:05 AM and 1:30 PM" followed by the today resource; with no times, only that resource
        /// remains.
        /// </summary>
        private static string CreateNotificationDate(DateTime? startDate, DateTime? endDate)
        {
            string dateText;
            if (startDate.HasValue && endDate.HasValue)
            {
                //between x and x today
                dateText = $"between {startDate.Value.ToString("h:mm tt")} and {endDate.Value.ToString("h:mm tt")} {StringResource.today}";
            }
            else if (startDate.HasValue)
            {
                //from x today
                dateText = $"from {startDate.Value.ToString("h:mm tt")} {StringResource.today}";
            }
            else if (endDate.HasValue)
            {
                //by x today
                dateText = $"by {endDate.Value.ToString("h:mm tt")} {StringResource.today}";
            }
            else
            {
                dateText = StringResource.today;
            }
            return dateText;
        }

        /// <summary>
        /// A null or Unknown outcome keeps the is_delivering wording with the estimated window. Any
        /// known outcome replaces dateText with the literal "today", so the window is dropped, and
        /// the collection point wording leaves out the day altogether.
        /// </summary>
        private static string CreateNotificationBody(EventType? eventType, string itemText, string dateText)
        {
            var message = $"{StringResource.is_delivering} {itemText} {dateText}";
            if (eventType is not null && eventType != EventType.Unknown)
            {
                dateText = "today";
                switch (eventType)
                {
                    case EventType.Delivered:
                        message = $"delivered {itemText} to you {dateText}";
                        break;
                    case EventType.DeliveredToSafeplace:
                        message = $"delivered {itemText} to your safeplace {dateText}";
                        break;
                    case EventType.DeliveredToNeighbour:
                        message = $"delivered {itemText} to your neighbour {dateText}";
                        break;
                    case EventType.DeliveredToCollectionPoint:
                        message = $"delivered {itemText} to your collection point";
                        break;
                    case EventType.AttemptedDelivery:
                        message = $"attempted to deliver {itemText} {dateText}";
                        break;
                }
            }
            return message;
        }

        /// <summary>
        /// Joins the postie name and the body with a space; a name X with two neighbour deliveries
        /// gives "X delivered 2 parcels to your neighbour today".
        /// </summary>
        private static string CreateNotification(string postieName, DateTime? startDate, DateTime? endDate, EventType? eventType, string itemText)
        {
            string dateText = CreateNotificationDate(startDate, endDate);

            var message = CreateNotificationBody(eventType, itemText, dateText);

            return $"{postieName} {message}";
        }

        /// <summary>
        /// Returns null for blank or unparseable codes, which is distinct from Unknown for parsed
        /// codes with no mapping. Both give the generic message, but they form separate groups in
        /// CreateNotifications.
        /// </summary>
        private static EventType? GetEventType(string eventCodeString)
        {
            if (!string.IsNullOrWhiteSpace(eventCodeString))
            {
                if (Enum.TryParse<EventCode>(eventCodeString, out var eventCode))
                {
                    return TrackingEventHelper.MapEventCodeToType(eventCode);
                }
            }

            return null;
        }

        /// <summary>
        /// True only for the four delivered outcomes; attempted, out-for-delivery, unknown and
        /// unparseable codes, including null, return false.
        /// </summary>
        public static bool IsDeliveredEventType(string lastEventCode)
        {
            if (Enum.TryParse<EventCode>(lastEventCode, out var eventCode))
            {
                EventType eventType = TrackingEventHelper.MapEventCodeToType(eventCode);
                if (eventType is EventType.Delivered
                                    or EventType.DeliveredToSafeplace
                                    or EventType.DeliveredToNeighbour
                                    or EventType.DeliveredToCollectionPoint)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies each ticker message's Text in order, null values included. A missing config,
        /// theme or message list yields an empty list, so callers can always AddRange the result.
        /// </summary>
        private static List<string> AddRmHostedAppConfigMessages(RmHostedAppConfig rmHostedAppConfig)
        {
            List<string> notificationTextList = new();

            if (rmHostedAppConfig?.Theme?.HomepageTickerMessages is not null)
            {
                foreach (var homepageTickerMessage in rmHostedAppConfig.Theme.HomepageTickerMessages)
                {
                    notificationTextList.Add(homepageTickerMessage.Text);
                }
            }

            return notificationTextList;
        }

        #endregion Private Methods
    }
}
