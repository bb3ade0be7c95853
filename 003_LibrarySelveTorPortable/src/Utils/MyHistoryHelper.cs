namespace Library.SelveTor.Portable.Utils
{
    using Library.SelveTor.Portable.Models.WebService;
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
        public static string GetTrackingNumber(MyHistoryShipment historyShipment)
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
