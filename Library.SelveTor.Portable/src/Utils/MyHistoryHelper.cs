namespace Library.SelveTor.Portable.Utils
{
    using Library.SelveTor.Portable.Models.WebService;
    using Library.SelveTor.Portable.Models.WebService.SendAnItem;
    using Library.SelveTor.Portable.SharedResources;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class MyHistoryHelper
    {
        /// <summary>
        /// Output looks like "Monday, 3 June 2024" in the current culture; null and MinValue both
        /// give an empty string.
        /// </summary>
        public static string GetTemporaryProofOfPostageDateFormatted(DateTime? date)
        {
            if (date == null)
            {
                return string.Empty;
            }

            var resullt = date.Value;

            // DateTime.MinValue counts as unset, so a default date shows blank rather than a
            // year-one date.
            return resullt == DateTime.MinValue ? string.Empty : resullt.ToString("dddd, d MMMM yyyy");
        }

        /// <summary>
        /// Only the first package is read. Its tracking number is used, falling back to its
        /// IndiciaID when the tracking number is null or empty. No packages gives an empty string.
        /// </summary>
        public static string GetTrackingNumber(this MyHistoryShipment historyShipment)
        {
            var trackingNumber = string.Empty;
            var packages = historyShipment.Packages;
            if (packages.Count > 0)
            {
                trackingNumber = packages[0].TrackingNumber;
                if (string.IsNullOrEmpty(trackingNumber))
                {
                    trackingNumber = packages[0].IndiciaId;
                }
            }

            return trackingNumber;
        }

        public static string GetOrderHistoryTrackingNumber(MyHistoryShipment historyShipment)
        {
            var trackingNumber = GetTrackingNumber(historyShipment);
            // A whitespace-only value counts as missing here, though GetTrackingNumber only falls
            // back on null or empty.
            return string.IsNullOrWhiteSpace(trackingNumber) ? StringResource.tracking_not_included_ : trackingNumber;
        }

        public static string GetDatePostageCreatedOn(DateTime? postageCreatedOn)
        {
            if (postageCreatedOn == null)
            {
                return string.Empty;
            }

            // Null is handled above, so the date always formats here, e.g. "03 June 2024" appended
            // to the created-on text.
            return StringResource.created_on + postageCreatedOn?.ToString("dd MMMM yyyy");
        }

        /// <summary>
        /// Title, first and last name share one line separated by spaces, and each later part gets
        /// its own line. Empty parts are skipped, and a blank line separates the address from
        /// contact details only when an address was written.
        /// </summary>
        public static string GetRecipientAddress(MyHistoryRecipient myRecipient)
        {
            var address = myRecipient.Address;
            var result = string.Empty;

            result = AddAddressLine(result, address.Title, false);
            result = AddAddressLine(result, address.FirstName, false);
            result = AddAddressLine(result, address.LastName, false);
            result = AddAddressLine(result, address.CompanyName, true);
            result = AddAddressLine(result, address.AddressLine1, true);
            result = AddAddressLine(result, address.AddressLine2, true);
            result = AddAddressLine(result, address.AddressLine3, true);
            result = AddAddressLine(result, address.City, true);
            result = AddAddressLine(result, address.Postcode, true);
            if (!string.IsNullOrEmpty(result))
            {
                result += "\n";
            }

            result = AddAddressLine(result, myRecipient.EmailAddress, true);
            result = AddAddressLine(result, myRecipient.PhoneNumber, true);

            return result;
        }

        /// <summary>
        /// Empty detail leaves result unchanged, and an empty result takes detail as is, so no
        /// leading or doubled separators appear.
        /// </summary>
        private static string AddAddressLine(string result, string detail, bool newLine)
        {
            if(newLine)
            {
                return string.IsNullOrEmpty(result) ? detail : string.IsNullOrEmpty(detail) ? result : result + "\n" + detail;
            }
            else
            {
                return string.IsNullOrEmpty(result) ? detail : string.IsNullOrEmpty(detail) ? result : result + " " + detail;
            }
        }

        /// <summary>
        /// The status a cancelled collection has; compare it without regard to case.
        /// </summary>
        public const string CollectionCancelledStatus = "Cancelled";

        /// <summary>
        /// A transaction row has four buttons, so no more can be added once four are in use.
        /// </summary>
        private const int MaxButtons = 4;

        public static bool TransactionHasMaxButtons(int buttonCount)
        {
            return buttonCount >= MaxButtons;
        }

        /// <summary>
        /// A collection can be amended or cancelled only while it waits to be collected.
        /// </summary>
        public static bool CanModifyCollection(CollectionResponseModel collection)
        {
            var status = collection?.CollectionStatus;
            return string.Equals(status, "Pending", StringComparison.OrdinalIgnoreCase)
                || string.Equals(status, "Processing", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The total paid, "£5" for a whole amount and "£5.50" otherwise.
        /// </summary>
        public static string GetPrice(Transaction transaction)
        {
            return Utilities.Show2DecimalPlacesIfFractionIsPresentWithPoundSign(transaction?.Amount ?? 0);
        }

        /// <summary>
        /// A transaction that paid for no shipment, collection or stamp upgrade is a drop-off
        /// charge paid at a post office.
        /// </summary>
        public static bool IsDropOffCharge(Transaction transaction)
        {
            return transaction != null
                && (transaction.Shipments == null || transaction.Shipments.Count == 0)
                && (transaction.Collections == null || transaction.Collections.Count == 0)
                && (transaction.StampEnhancements == null || transaction.StampEnhancements.Count == 0);
        }

        /// <summary>
        /// The item count of a row, counting shipments and collections together: "1 item" or
        /// "3 items".
        /// </summary>
        public static string NItems(int shipments, int collections)
        {
            var items = shipments + collections;
            return items == 1 ? "1 item" : $"{items} items";
        }

        /// <summary>
        /// First and second class letters (the two untracked services) get no proof of postage
        /// button of their own.
        /// </summary>
        public static bool IsFirstOrSecondClassLetter(MyHistoryShipment shipment)
        {
            var format = shipment?.Packages?.FirstOrDefault()?.PackageFormatIdentifier;
            return !ShouldCallTapi(shipment)
                && (string.Equals(format, "Letter", StringComparison.OrdinalIgnoreCase) || string.Equals(format, "LargeLetter", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Proof of postage needs the item's reference; a shipment without a tracking number or
        /// indicia id cannot have one.
        /// </summary>
        public static bool IsIneligibleForEpop(MyHistoryShipment shipment)
        {
            return shipment?.Packages == null || shipment.Packages.Count == 0 || string.IsNullOrEmpty(GetTrackingNumber(shipment));
        }

        /// <summary>
        /// The untracked services are not looked up in tracking.
        /// </summary>
        public static bool IsIneligibleForTracking(MyHistoryShipment shipment)
        {
            return shipment == null || !ShouldCallTapi(shipment);
        }

        /// <summary>
        /// A label expires when the service says so or once its post-by date has passed; a label
        /// without a post-by date counts as expired, as in HideLabel.
        /// </summary>
        public static bool IsLabelExpiered(Shipment shipment)
        {
            if (shipment == null || shipment.expired)
            {
                return true;
            }

            var postByDate = shipment.Packages?.FirstOrDefault()?.PostByDate;
            return !postByDate.HasValue || DateTime.Today > postByDate;
        }

        /// <summary>
        /// True when the postage of the shipment was refunded; the status is given back either
        /// way.
        /// </summary>
        public static bool IsShipmentRefunded(Shipment shipment, out string shipmentStatus)
        {
            shipmentStatus = shipment?.ShipmentStatus ?? string.Empty;
            return string.Equals(shipmentStatus, "Refunded", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds the shipment to the list of those whose label is no longer shown, because it has
        /// expired or its postage was refunded; the rest of a transaction's shipments are the
        /// labels still to view. A shipment is listed once.
        /// </summary>
        public static void DisplayLabels(Shipment shipment, List<string> labelsNotShown)
        {
            if (shipment == null || labelsNotShown == null)
            {
                return;
            }

            if ((IsLabelExpiered(shipment) || IsShipmentRefunded(shipment, out _)) && !labelsNotShown.Contains(shipment.ShipmentIdentifier))
            {
                labelsNotShown.Add(shipment.ShipmentIdentifier);
            }
        }

        public static bool HideQRCode(MyHistoryShipment model)
        {

            // The two SFA services always hide the QR code, whatever the package format.
            if (new List<string>
                {
                    "TOLP48SFA",
                    "TOLP24SFA"
                }.Any(service => service == model.ShippingServiceIdentifier))
            {
                return true;
            }


            // Assumes at least one package; an empty list throws here.
            if (model.Packages[0].PackageFormatIdentifier != "LargeLetter") return false;

            var letters = new List<string>
                {
                    "TOLP48",
                    "TOLP48SF",
                    "TOLP24",
                    "TOLP24SF"
                };
            return letters.Any(service => service == model.ShippingServiceIdentifier);
        }

        public static bool HideLabel(MyHistoryShipment model, MailPieces mailPieces)
        {
            // Hidden when there is no post-by date or it has passed; a date of today still shows
            // the label.
            if (!model.Packages[0].PostByDate.HasValue || DateTime.Today > model.Packages[0].PostByDate) return true;

            if (mailPieces != null)
            {
                var eventCodes = new[] { "EVAPA", "EVAPP", "EVAPE", "EVAPF", "EVAIP", "EVAIE", "EVAIF", "EVPPB", "EVAMI" };
                // Checks whether any listed code contains the last event code, not exact equality.
                // An empty last event code matches every entry, so the label stays visible.
                if (eventCodes.FirstOrDefault(stringToCheck => stringToCheck.Contains(mailPieces.Summary.LastEventCode)) == null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Every service except the two listed here queries tracking.
        /// </summary>
        public static bool ShouldCallTapi(MyHistoryShipment model)
        {
            var serviceIdentifiers = new List<string>()
            {
                "OLP1",
                "OLP2",
            };

            foreach (var item in serviceIdentifiers)
            {
                if (item == model.ShippingServiceIdentifier)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
