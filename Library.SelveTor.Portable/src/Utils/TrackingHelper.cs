using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Utils
{
    public static class TrackingHelper
    {
        /// <summary>
        /// Picks the map caption for an event code. The codes are compared in upper case, so
        /// "evkls" and "EVKLS" give the same text.
        /// </summary>
        public static string GetMapTitleDescription(string eventCode)
        {
            // A null or empty code falls back to the plain scanned-location caption rather than
            // the post office one.
            if (string.IsNullOrEmpty(eventCode))
            {
                return StringResource.this_is_the_scanned_location_of_your_;
            }

            switch (eventCode.ToUpper())
            {
                case "EVKLC":
                case "EVKLS":
                    return StringResource.a_local_collect_delivery_was_chosen_;

                case "EVKSP":
                case "EVKOP":
                case "EVKSF":
                case "EVKDN":
                case "EVKNS":
                case "EVVDD":
                case "EVVDN":
                case "EVYDD":
                case "EVYDN":
                    return StringResource.this_is_the_scanned_location_of_your_;
            }

            // Any code not listed above, including unknown codes, gets the caption that mentions
            // the post office.
            return StringResource.this_is_the_scanned_location_of_your_with_post_office_;
        }

        /// <summary>
        /// Builds the progress label for an event, adding the location on a second line only for
        /// event names that AddLocationEventsName accepts. For example, "Item Received" at "Leeds"
        /// becomes "Item Received\nLeeds".
        /// </summary>
        public static string CreateEventProgressName(Events events)
        {
            var eventName = events.EventName;
            var locationName = events.LocationName;
            // The non-null test must stay first because Trim would throw on a null location. A
            // blank or all-space location gives the bare event name, so no empty second line
            // appears.
            if (locationName != null && string.IsNullOrWhiteSpace(locationName.Trim()))
            {
                return eventName;
            }

            if (locationName == null)
            {
                return eventName;
            }

            // EventName must not be null here, because AddLocationEventsName calls IndexOf on it.
            return TrackingHelper.AddLocationEventsName(eventName) 
                ? eventName + "\n" + locationName 
                : eventName;
        }

        /// <summary>
        /// Returns true when the event name contains any of these phrases anywhere, ignoring case
        /// under the current culture. The order of the checks does not change the result, because
        /// the first match returns. A null name throws.
        /// </summary>
        public static bool AddLocationEventsName(string eventName)
        {
            if (eventName.IndexOf("Accepted at Post Office", StringComparison.CurrentCultureIgnoreCase) >= 0)
                return true;
            if (eventName.IndexOf("Arrived at", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Available for Collection or Redelivery", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Awaiting payment of necessary export charges", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Collected and Signed at Your Customer Service Point", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Collected From Your Customer Service Point", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Delivered by", StringComparison.CurrentCultureIgnoreCase) >=0)
                return true;
            if (eventName.IndexOf("Delivered to Neighbour by", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Delivered to PO Box by", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Delivered to Safeplace by", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Delivered to Your Collection Point by", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Delivered to Your Customer Service Point by", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Delivery Scan Recorded at Customer Service Point", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Due to be delivered today", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Held with fee to pay", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Import Cancelled", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Import Cancelled due to PO Box address delivery restriction", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item at UK customs", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Despatched", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Leaving the UK", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item on its way", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Prepared for Redelivery", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item prepared for Redelivery to Post Office", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Received", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item received at", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Received by SelveTor", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Retention", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Keepsafe item", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Attempt Delivery", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Export - exceptional event", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Export - insufficient documentation", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Export - Return to Sender", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Import - exceptional event", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Import - insufficient documentation", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Unable to Import - Return to Sender", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;
            if (eventName.IndexOf("Item Left", StringComparison.CurrentCultureIgnoreCase) >= 0) 
                return true;

            return false;
        }

        /// <summary>
        /// Sorts the given list in place, newest first, and returns a new list with a section
        /// header inserted before the first event of each calendar day. The caller's list is
        /// reordered as a side effect.
        /// </summary>
        public static List<Events> CreateTrackingProgressEvents(List<Events> events)
        {
            events.Sort((x, y) =>
            {
                // An unparseable or null date leaves the out value at DateTime.MinValue. Those
                // events therefore sort after every dated event.
                DateTime.TryParse(y.EventDateTime, out var eventYDateTime);
                DateTime.TryParse(x.EventDateTime, out var eventXDateTime);

                return DateTime.Compare(eventYDateTime, eventXDateTime);
            });
            var result = new List<Events>();
            // Starts at default(DateTime), so the first event always opens a section unless its
            // own date also parsed to MinValue.
            var dateTimeNew = new DateTime();

            foreach (var item in events)
            {
                // Events are grouped by the date part only. With three events on one day and two
                // on the day before, the result holds 7 items: two headers plus five events.
                DateTime.TryParse(item.EventDateTime, out var dateTimeCurrent);
                if (dateTimeNew.Date != dateTimeCurrent.Date)
                {
                    dateTimeNew = dateTimeCurrent;
                    // The header is a copy flagged IsSection, so the original event still appears
                    // as a normal row right after it.
                    var tmpItem = Events.Copy(item);
                    tmpItem.IsSection = true;
                    result.Add(tmpItem);
                }

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Gets reference number from barcode.
        /// </summary>
        /// <returns>The reference number from barcode.</returns>
        /// <param name="barcodeString">Barcode string.</param>
        /// <remarks>Covers Tracked4,Tracked8 and Tracked24 only.</remarks>
        public static string GetReferenceNumberFromBarcode(string barcodeString)
        {
            // Strings of 13 characters or fewer are taken to be a bare reference number already
            // and are returned unchanged.
            if (barcodeString.Length <= 13) return barcodeString;

            // The character at index 4 selects the layout. The reference always starts at index 10
            // and has a fixed length per type.
            var typeIndicator = barcodeString[4];
            const int startOfBarcode = 10;

            const int tracked4Length = 16;
            const int tracked8Length = 11;
            const int tracked24Length = 21;

            if (typeIndicator == '4')
            {
                // For type '4', the barcode must be at least 10 + 16 = 26 characters long, and
                // characters 10 to 25 are returned. A shorter or unknown-type barcode is returned
                // whole.
                if (barcodeString.Length >= startOfBarcode + tracked4Length)
                    return barcodeString.Substring(startOfBarcode, tracked4Length);
            }
            else if (typeIndicator == '8')
            {
                if (barcodeString.Length >= startOfBarcode + tracked8Length)
                    return barcodeString.Substring(startOfBarcode, tracked8Length);
            }
            else if (typeIndicator == '6')
            {
                // The '6' indicator maps to the 21-character layout, so at least 31 characters are
                // needed.
                if (barcodeString.Length >= startOfBarcode + tracked24Length)
                    return barcodeString.Substring(startOfBarcode, tracked24Length);
            }
            return barcodeString;
        }

        /// <summary>
        /// Removes the space HYPERLINK and trims the string for formatted output of status help.
        /// </summary>
        /// <returns>The status help formatted.</returns>
        /// <param name="statusHelp">Status help.</param>
        public static string GetStatusHelpFormatted(string statusHelp)
        {
            return statusHelp.Trim()
                .Replace(" HYPERLINK", string.Empty)
                .Replace(" 'HYPERLINK'", string.Empty)
                .Replace(" \u0091HYPERLINK\u0092", string.Empty);
        }

        /// <summary>
        /// Converts the estimated delivery date to a user friendly format for display purposes.
        /// </summary>
        /// <returns>The estimated delivery window.</returns>
        /// <param name="lastEventName">Last event name.</param>
        /// <param name="estimatedDelivery">EstimatedDelivery.</param>
        /// <summary>
        /// Puts the signed-in user's pending items into the tracking summary: an item the summary
        /// already lists gets the pending status fields it lacks, and any other pending item is
        /// added at the end, marked NotInSummaryResponse.
        /// </summary>
        public static void MergePendingItemsIntoSummary(Models.MyTrackedItems.MyTrackedItemsModel pendingItems, TrackingSummaryApiModel trackingSummary)
        {
            if (pendingItems?.Mailpieces == null || trackingSummary == null)
            {
                return;
            }

            trackingSummary.MailPieces ??= new List<MailPieces>();

            foreach (var pendingItem in pendingItems.Mailpieces)
            {
                var mailPiece = trackingSummary.MailPieces.FirstOrDefault(x => x.MailPieceId == pendingItem.MailPieceId);
                if (mailPiece == null)
                {
                    mailPiece = new MailPieces
                    {
                        MailPieceId = pendingItem.MailPieceId,
                        CarrierShortName = pendingItem.CarrierShortName ?? string.Empty,
                        Alias = pendingItem.Alias ?? string.Empty,
                        Summary = new Summary
                        {
                            StatusCategory = pendingItem.StatusCategory ?? string.Empty,
                            LastEventCode = pendingItem.LastEventCode ?? string.Empty,
                            LastEventDateTime = pendingItem.LastEventDateTime?.ToString("o") ?? string.Empty
                        },
                        EstimatedDelivery = new EstimatedDelivery
                        {
                            Date = pendingItem.EstimatedDelivery?.Date?.ToString("yyyy-MM-dd") ?? string.Empty,
                            StartOfEstimatedWindow = pendingItem.EstimatedDelivery?.StartOfEstimatedWindow?.ToString("HH:mm:ss") ?? string.Empty,
                            EndOfEstimatedWindow = pendingItem.EstimatedDelivery?.EndOfEstimatedWindow?.ToString("HH:mm:ss") ?? string.Empty
                        },
                        NotInSummaryResponse = true
                    };
                    trackingSummary.MailPieces.Add(mailPiece);
                }

                mailPiece.StatusCategory ??= pendingItem.StatusCategory;
                mailPiece.LastEventCode ??= pendingItem.LastEventCode;
                mailPiece.LastEventDateTime ??= pendingItem.LastEventDateTime;
                mailPiece.PostieAliasName ??= pendingItem.PostieAliasName;
            }
        }

        /// <summary>
        /// The untracked services; their items are kept without tracking data.
        /// </summary>
        private static readonly string[] firstOrSecondClassProductIds = { "OLP1", "OLP2" };

        /// <summary>
        /// True when the last event is one of the delivered outcomes.
        /// </summary>
        public static bool IsEventDelivered(string lastEventCode)
        {
            return TrackingNotificationHelper.IsDeliveredEventType(lastEventCode);
        }

        /// <summary>
        /// A first or second class item has no tracking: either it was kept locally because the
        /// tracking service had nothing for it, or its product is one of the untracked services.
        /// </summary>
        public static bool IsFirstOrSecondClass(MailPieces mailPiece)
        {
            return mailPiece != null
                && (mailPiece.IsSqlItem || firstOrSecondClassProductIds.Contains(mailPiece.Summary?.ProductId, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A failed lookup is a first or second class item when the service answered that the
        /// item's product carries no tracking information (error 1307, with or without its "E").
        /// </summary>
        public static bool IsFirstOrSecondClass(Torvarel.NetworkError error)
        {
            return int.TryParse(error?.ErrorCode?.ToLower().TrimStart('e'), out var number) && number == 1307;
        }

        /// <summary>
        /// Whether the estimated delivery line is left out: the item is delivered, or nothing is
        /// known about when it will be.
        /// </summary>
        public static bool IsDeliveredOrHasNoEdw(MailPieces mailPiece)
        {
            var estimatedDelivery = mailPiece?.EstimatedDelivery;
            return IsEventDelivered(mailPiece?.Summary?.LastEventCode)
                || estimatedDelivery == null
                || (string.IsNullOrWhiteSpace(estimatedDelivery.Date) && string.IsNullOrWhiteSpace(estimatedDelivery.StartOfEstimatedWindow) && string.IsNullOrWhiteSpace(estimatedDelivery.EndOfEstimatedWindow));
        }

        /// <summary>
        /// The estimated delivery of a recently tracked item, worded as in the tracking result
        /// for an item that is not due today.
        /// </summary>
        public static string RefreshItemHistoryEDW(EstimatedDelivery estimatedDelivery)
        {
            return estimatedDelivery == null ? string.Empty : GetEstimatedDeliveryWindow(string.Empty, estimatedDelivery);
        }

        /// <summary>
        /// Gives the item of the summary its new alias and returns it; null when the summary does
        /// not hold the item.
        /// </summary>
        public static MailPieces RefreshAlias(string mailPieceId, string alias, TrackingSummaryApiModel trackingSummary)
        {
            var mailPiece = trackingSummary?.MailPieces?.FirstOrDefault(x => x.MailPieceId == mailPieceId);
            if (mailPiece != null)
            {
                mailPiece.Alias = alias ?? string.Empty;
            }

            return mailPiece;
        }

        /// <summary>
        /// Copies the newer state of an item the user looked at (its status, last event and alias)
        /// into the summary and returns the summary's item; null when the summary does not hold
        /// it. The item is marked as visited.
        /// </summary>
        public static MailPieces RefreshHistoryItem(VisitedMailPieces notification, TrackingSummaryApiModel trackingSummary)
        {
            var mailPiece = trackingSummary?.MailPieces?.FirstOrDefault(x => x.MailPieceId == notification?.MailPieceId);
            if (mailPiece == null)
            {
                return null;
            }

            if (mailPiece.LastEventDateTime == null || notification.LastEventDateTime > mailPiece.LastEventDateTime)
            {
                mailPiece.StatusCategory = notification.StatusCategory ?? mailPiece.StatusCategory;
                mailPiece.LastEventCode = notification.LastEventCode ?? mailPiece.LastEventCode;
                mailPiece.LastEventDateTime = notification.LastEventDateTime ?? mailPiece.LastEventDateTime;
            }

            if (!string.IsNullOrEmpty(notification.Alias))
            {
                mailPiece.Alias = notification.Alias;
            }

            mailPiece.HasBeenVisited = true;
            return mailPiece;
        }

        /// <summary>
        /// Marks which items of the summary have news the user has not seen: an item with a
        /// notification not yet visited. With no notifications at all every item counts as seen.
        /// </summary>
        public static void MergeNotifications(List<VisitedMailPieces> notifications, TrackingSummaryApiModel trackingSummary, bool hasNotifications)
        {
            if (trackingSummary?.MailPieces == null)
            {
                return;
            }

            foreach (var mailPiece in trackingSummary.MailPieces)
            {
                var notification = hasNotifications ? notifications?.FirstOrDefault(x => x.MailPieceId == mailPiece.MailPieceId) : null;
                mailPiece.HasBeenVisited = notification == null || notification.LastVisitedTimestamp != null;
            }
        }

        /// <summary>
        /// The events with the most recent first, as the timeline reads them. Events whose date
        /// cannot be read keep their order after the dated ones; a null list stays null.
        /// </summary>
        public static List<Events> SortEventsByDate(this List<Events> events)
        {
            if (events == null)
            {
                return null;
            }

            return events
                .Select((e, index) => (Event: e, Index: index, HasDate: DateTime.TryParse(e?.EventDateTime, out var date), Date: date))
                .OrderByDescending(x => x.HasDate)
                .ThenByDescending(x => x.Date)
                .ThenBy(x => x.Index)
                .Select(x => x.Event)
                .ToList();
        }

        /// <summary>
        /// The items of a result by reference number with the latest news first; items without a
        /// date keep their order after the dated ones. A null list gives an empty one.
        /// </summary>
        public static List<T> ReorderTorvevioMailList<T>(this List<T> mailList) where T : TrackingTorvevioDetailsModel
        {
            if (mailList == null)
            {
                return new List<T>();
            }

            return mailList
                .Select((item, index) => (Item: item, Index: index, HasDate: DateTime.TryParse(item?.LastEventDateTime, out var date), Date: date))
                .OrderByDescending(x => x.HasDate)
                .ThenByDescending(x => x.Date)
                .ThenBy(x => x.Index)
                .Select(x => x.Item)
                .ToList();
        }

        public static string GetEstimatedDeliveryWindow(string lastEventName, EstimatedDelivery estimatedDelivery)
        {
            // Any failure, such as a null event name or null estimate, or an exception from
            // FormatJsonModel, yields an empty string, so the caller shows no window rather than
            // crashing.
            try
            {
                string deliveryDueToday = "Due to be delivered today".ToLower();
                // A start of exactly "12:00 am" is read as "no lower bound" and worded as "by
                // <end>". The compare is ordinal and case-sensitive, so "12:00 AM" would take the
                // "between" wording.
                string timeMidnight = "12:00 am";
                // Only an exact, case-insensitive match of the whole event name counts. A name
                // that merely contains the phrase falls through to the date-based wording.
                if (lastEventName.ToLower().Equals(deliveryDueToday))
                {
                    // Without both window ends, no time can be shown, so the message stays
                    // generic.
                    if (string.IsNullOrWhiteSpace(estimatedDelivery.StartOfEstimatedWindow) || string.IsNullOrWhiteSpace(estimatedDelivery.EndOfEstimatedWindow))
                    {
                        return "We aim to deliver your item today";
                    }
                    else if (estimatedDelivery.StartOfEstimatedWindow.Equals(timeMidnight))
                    {
                        return "We aim to deliver your item today by " + FormatJsonModel.FormatTime(estimatedDelivery.EndOfEstimatedWindow);
                    }
                    else
                    {
                        return "We aim to deliver your item today between " +
                            FormatJsonModel.FormatTime(estimatedDelivery.StartOfEstimatedWindow) + " and " +
                            FormatJsonModel.FormatTime(estimatedDelivery.EndOfEstimatedWindow);
                    }
                }
                else if (string.IsNullOrWhiteSpace(estimatedDelivery.Date) && string.IsNullOrWhiteSpace(estimatedDelivery.StartOfEstimatedWindow) && string.IsNullOrWhiteSpace(estimatedDelivery.EndOfEstimatedWindow))
                {
                    // Nothing known about the delivery gives an empty string, which the caller can
                    // treat as "hide the line".
                    return string.Empty;
                }
                else if ((!string.IsNullOrWhiteSpace(estimatedDelivery.Date) && string.IsNullOrWhiteSpace(estimatedDelivery.StartOfEstimatedWindow)) || string.IsNullOrWhiteSpace(estimatedDelivery.EndOfEstimatedWindow))
                {
                    return "We expect to deliver it on " + FormatJsonModel.FormatDate(estimatedDelivery.Date);
                }
                else
                {
                    // Here both window ends are present, and the end is known to be non-blank.
                    if (estimatedDelivery.StartOfEstimatedWindow.Equals(timeMidnight))
                    {
                        return "We expect to deliver it on " + FormatJsonModel.FormatDate(estimatedDelivery.Date) + " by " +
                            FormatJsonModel.FormatTime(estimatedDelivery.EndOfEstimatedWindow);
                    }
                    else
                    {
                        return "We expect to deliver it on " +
                            FormatJsonModel.FormatDate(estimatedDelivery.Date) + " between " +
                            FormatJsonModel.FormatTime(estimatedDelivery.StartOfEstimatedWindow) + " and " +
                            FormatJsonModel.FormatTime(estimatedDelivery.EndOfEstimatedWindow);
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Returns the reference number upper-cased, keeping only letters, digits and hyphens.
        /// </summary>
        /// <returns>The customer confirmation reference number from brackets.</returns>
        /// <param name="referenceNumber">Reference number.</param>
        public static string FilterCustomerConfirmationReferenceNumberFromBrackets(string referenceNumber)
        {
            // The hyphen is kept on purpose. Brackets, spaces and other punctuation are dropped,
            // so "(ab-12 3)" becomes "AB-123".
            return Regex.Replace(referenceNumber, @"[^a-zA-Z0-9-]", string.Empty).ToUpper();
        }

        /// <summary>
        /// Remove any non-alphanumeric & multiple spaces from the input.
        /// </summary>
        /// <returns>The invalid characters from reference number.</returns>
        /// <param name="referenceNumber">Reference number.</param>
        public static string RemoveInvalidCharactersFromReferenceNumber(string referenceNumber)
        {
            // Null, empty or all-space input is returned exactly as given, not normalised to an
            // empty string.
            if (string.IsNullOrWhiteSpace(referenceNumber))
            {
                return referenceNumber;
            }

            referenceNumber = referenceNumber.Trim();
            referenceNumber = referenceNumber.ToUpper();

            // Remove multiple spaces
            Regex r = new Regex(" {2,}", RegexOptions.Compiled);
            referenceNumber = r.Replace(referenceNumber, " ");

            referenceNumber = Utilities.RemoveNonAlphaNumericCharacters(referenceNumber);
            return referenceNumber;
        }

        /// <summary>
        /// Removes every space, not just repeated ones: the collapse leaves single spaces, and the
        /// next step removes those too. A null input throws on Trim.
        /// </summary>
        public static string RemoveSpaces(string referenceNumber)
        {
            // Remove multiple spaces
            var regex = new Regex(" {2,}", RegexOptions.Compiled);
            referenceNumber = regex.Replace(referenceNumber.Trim(), " ");
            referenceNumber = referenceNumber.Replace(" ", string.Empty);
            return referenceNumber;
        }

        /// <summary>
        /// Loose check for text read by OCR. The 9 to 27 length gate rejects early, but only a
        /// 13-character value can return true.
        /// </summary>
        public static bool IsValidReferenceNumberForOCR(string referenceNumber)
        {
            if (string.IsNullOrWhiteSpace(referenceNumber))
            {
                return false;
            }
            const int minAllowedCharacters = 9;
            const int maxAllowedCharacters = 27;
            var referenceNumberLength = referenceNumber.Length;
            if (referenceNumberLength < minAllowedCharacters || referenceNumberLength > maxAllowedCharacters)
            {
                //Invalid (to many/few characters)
                return false;
            }
            // The middle nine characters are positions 2 to 10, so "AB123456789GB" gives "AB",
            // "123456789" and "GB".
            if (referenceNumberLength == 13)
            {
                var firstTwo = referenceNumber.Substring(0, 2);
                var number = referenceNumber.Substring(2, 9);
                var lastTwo = referenceNumber.Substring(referenceNumber.Length - 2);

                //2 letters, 9 digits, 2 letters
                if (IsLetter(firstTwo) && IsLetter(lastTwo) && IsDigit(number))
                {
                    return true;
                }

                //The middle 9 characters are numeric
                if (IsDigit(number))
                {
                    return true;
                }

                //Try Translation with interim numeric
                var translated = number.Replace('O', '0').Replace('o', '0');
                if (IsDigit(translated))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a result whose first flag means "accepted for tracking here" and whose second
        /// flag marks a Valrifen number, along with the message to show. A value that matches no
        /// rule for its length, but is not flagged invalid, counts as valid.
        /// </summary>
        public static ReferenceNumberValidation ValidateReferenceNumber(string referenceNumber, bool isConsumerCollection = false)
        {
            const int minAllowedCharacters = 9;
            const int maxAllowedCharacters = 21;

            if (string.IsNullOrWhiteSpace(referenceNumber))
            {
                return new ReferenceNumberValidation(false, false, StringResource.please_enter_a_selvetor_tracking_reference_number);
            }

            var length = referenceNumber.Length;

            // Consumer collection accepts only lengths 11, 13 and 21. Every other caller accepts
            // 9, 11, 12, 13, 14, 16 and 21.
            if (isConsumerCollection && (length != 11 && length != 13 && length != 21))
            {
                return new ReferenceNumberValidation(false, false, StringResource.sorry_we_dont_recognise_that_tracking_);
            }
            else if (!isConsumerCollection)
            {
                if (length < minAllowedCharacters || length > maxAllowedCharacters
                 || length == 10 || length == 15 || length == 17 || length == 18 || length == 19 || length == 20)
                {
                    return new ReferenceNumberValidation(false, false, StringResource.sorry_we_dont_recognise_that_tracking_);
                }
            }

            // These two flags are settled by the length-specific rules below. Invalid wins over
            // Valrifen when the result is built.
            bool isValrifen = false;
            bool isInvalid = false;
            switch (length)
            {
                case 9:
                    if (IsDigit(referenceNumber)) // global number
                    {
                        isValrifen = true;
                    }
                    else if (IsLetter(referenceNumber.Substring(0, 2)) && IsDigit(referenceNumber.Substring(2))) // MBA
                    {
                        isValrifen = true;
                    }
                    else
                    {
                        isInvalid = true;
                    }
                    break;
                case 12: // global number
                    if (IsDigit(referenceNumber))
                    {
                        isValrifen = true;
                    }
                    else
                    {
                        isInvalid = true;
                    }
                    break;
                // The branches are tried in order and the first match decides. CP with a GB suffix
                // is not covered by the first two branches or the ones before it, so it reaches
                // its own case and returns the unavailable message.
                case 13:
                    var twoLetters = referenceNumber.Substring(0, 2);
                    // An international range prefix with a non-GB suffix is Valrifen.
                    if (IsDigit(referenceNumber.Substring(2, 9)) && referenceNumber.Substring(referenceNumber.Length - 2) != "GB"
                        && (IsWithinRange(twoLetters, "CA", "CZ") || IsWithinRange(twoLetters, "EA", "EZ") || IsWithinRange(twoLetters, "BA", "BZ")
                        || IsWithinRange(twoLetters, "ND", "NS") || twoLetters == "PA") // international
                    )
                    {
                        isValrifen = true;
                    }
                    else if (IsDigit(referenceNumber.Substring(2, 9)) && referenceNumber.Substring(referenceNumber.Length - 2) == "GB"
                        && (twoLetters == "CK" || twoLetters == "CU" || IsWithinRange(twoLetters, "EA", "EE")
                        || twoLetters == "EK" || twoLetters == "EU") // tracked and signed (domestic)
                    )
                    {
                        isValrifen = true;
                    }
                    else if (twoLetters == "3S" && IsLetter(referenceNumber.Substring(2, 4)) && IsDigit(referenceNumber.Substring(6))) // smart stamp
                    {
                        isValrifen = true;
                    }
                    else if (twoLetters == "3E" && IsDigit(referenceNumber.Substring(2))) // smart stamp
                    {
                        isValrifen = true;
                    }
                    else if (twoLetters == "8E" && IsDigit(referenceNumber.Substring(2))) // smart stamp
                    {
                        isValrifen = true;
                    }
                    else if (IsDigit(referenceNumber.Substring(0, referenceNumber.Length - 2))
                      && IsLetter(referenceNumber.Substring(referenceNumber.Length - 2)))
                    {
                        isValrifen = true;
                    }
                    else if (IsDigit(referenceNumber[0]) && IsLetter(referenceNumber.Substring(1, 4)) && IsDigit(referenceNumber.Substring(5)))
                    {
                        isValrifen = true;
                    }
                    else if (IsLetter(referenceNumber.Substring(0, 4)) && IsDigit(referenceNumber.Substring(4, 7))
                             && referenceNumber.Substring(referenceNumber.Length - 2) == "GB")
                    {
                        isValrifen = true;
                    }
                    else if (twoLetters == "CP" && IsDigit(referenceNumber.Substring(2, 9)) && referenceNumber.Substring(referenceNumber.Length - 2) == "GB")
                    {
                        return new ReferenceNumberValidation(false, false, StringResource.error_valrifen_online_tracking_unavailable);
                    }
                    else if (IsLetter(twoLetters) && IsDigit(referenceNumber.Substring(2, 9)) && IsLetter(referenceNumber.Substring(referenceNumber.Length - 2)))
                    {

                    }
                    else
                    {
                        isInvalid = true;
                    }
                    break;

                // A 14-character value matching neither pattern keeps both flags false and is
                // therefore accepted as valid.
                case 14:
                    if (IsLetter(referenceNumber.Substring(0, 4)) && IsDigit(referenceNumber.Substring(4)))  // Consumer collection
                    {
                        isValrifen = true;
                    }
                    else if (referenceNumber.Substring(0, 2) == "PB" && IsDigit(referenceNumber.Substring(2))) //valrifen 48
                    {
                        isValrifen = true;
                    }
                    break;
                // An 11-character value is accepted when every character is hexadecimal, in either
                // case. Anything else is rejected.
                case 11:
                    if (IsHex(referenceNumber))
                    {
                        // skip
                    }
                    else
                    {
                        isInvalid = true;
                    }
                    break;
                case 16:
                    // order id
                    if (IsHex(referenceNumber))
                    {
                        // skip
                    }
                    else
                    {
                        isInvalid = true;
                    }
                    break;
                // The split is 2 + 10 + 9 characters, so the last part is always nine characters
                // here. Each part is checked with its own character class.
                case 21: // “2 alphanumeric characters followed by 10 numeric characters followed by up to 7 alphanumeric characters"
                    if (IsAlphanumeric(referenceNumber.Substring(0, 2)) && IsDigit(referenceNumber.Substring(2, 10)) && IsAlphanumeric(referenceNumber.Substring(12)))
                    {
                        // skip, valid. ee trac24
                    }
                    else
                    {
                        isInvalid = true;
                    }
                    break;
            }

            if (isInvalid)
            {
                return new ReferenceNumberValidation(false, false, StringResource.sorry_we_dont_recognise_that_tracking_);
            }
            else if (isValrifen)
            {
                return new ReferenceNumberValidation(false, true, StringResource.error_valrifen_reference_number);
            }
            return new ReferenceNumberValidation(true, false,"");
        }

        /// <summary>
        /// Determine if the input string falls inclusively within the input range of values.
        /// </summary>
        /// <param name="input">The string to test.</param>
        /// <param name="minRange">The starting range to test, inclusively.</param>
        /// <param name="maxRange">The ending range to test, inclusively.</param>
        /// <returns>True if the string lies within the range, false otherwise.</returns>
        private static bool IsWithinRange(this string input, string minRange, string maxRange) =>
                                            string.Compare(input, minRange, true) >= 0 && string.Compare(input, maxRange, true) <= 0;

        /// <summary>
        /// Determine if the input character is a numeric 0-9 character.
        /// </summary>
        /// <param name="input">The character to test.</param>
        /// <returns>True if value is a numerical character, false otherwise.</returns>
        private static bool IsDigit(this char input) => char.IsDigit(input);

        /// <summary>
        /// Determine if the input string only contains numeric 0-9 characters.
        /// </summary>
        /// <param name="input">The string to test.</param>
        /// <returns>True if value is a series of numerical characters, false otherwise.</returns>
        private static bool IsDigit(this string input) => Regex.IsMatch(input, @"^\d+$");

        /// <summary>
        /// Determine if the input character is a valid hexadecimal character.
        /// </summary>
        /// <param name="character">The hexadecimal digit to test.</param>
        /// <returns>True if character is a hexadecimal digit, false otherwise.</returns>
        private static bool IsHex(this char character) => Uri.IsHexDigit(character);

        /// <summary>
        /// Determine if the input string only contains valid hexadecimal characters.
        /// </summary>
        /// <param name="input">The string to test.</param>
        /// <returns>True if string contains only valid hexadecimal characters, false otherwise.</returns>
        private static bool IsHex(this string input) => Regex.IsMatch(input, @"\A\b[0-9a-fA-F]+\b\Z");

        /// <summary>
        /// Determine if the input character is a letter within the ranges A-Z or a-z.
        /// </summary>
        /// <param name="character">The character to test.</param>
        /// <returns>True if the character is an English letter, false otherwise.</returns>
        private static bool IsLetter(this char character) => (character >= 'A' && character <= 'Z') || (character >= 'a' && character <= 'z');

        /// <summary>
        /// Determine if the input string only contains letters within ranges A-Z or a-z.
        /// </summary>
        /// <param name="input">The string to test.</param>
        /// <returns>True if value containers English letters only, false otherwise.</returns>
        private static bool IsLetter(this string input) => Regex.IsMatch(input, @"^[a-zA-Z]+$");

        /// <summary>
        /// Determine if the input string only contains alphanumeric characters 0-9 A-Z or a-z
        /// </summary>
        /// <param name="input">The string to test.</param>
        /// <returns>True if value containers alphanumeric characters, false otherwise.</returns>
        private static bool IsAlphanumeric(this string input) => Regex.IsMatch(input, @"\A\b[0-9a-zA-Z]+\b\Z");
    }
}
