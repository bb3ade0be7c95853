using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Redelivery option types are a group prefix (INF, ADR, RED) followed by a suffix naming the
    /// option, for example "INFSFP".
    /// </summary>
    public static class RedeliveryHelper
    {
        /// <summary>
        /// Offices shown at first, and added each time more are asked for.
        /// </summary>
        public static int InitialOfficeOffset => 5;

        /// <summary>
        /// Most offices kept from one office search.
        /// </summary>
        public static int MaxOfficeOffset => 15;

        private const string SpecialDeliveryItemType = "Special Delivery";

        /// <summary>
        /// The group prefix of an option type, or null when it has none.
        /// </summary>
        public static string GetInflightOptionGroupPrefix(string optionType)
        {
            if (string.IsNullOrWhiteSpace(optionType))
            {
                return null;
            }

            return new[] { RedeliveryOptionPrefixType.INF, RedeliveryOptionPrefixType.ADR, RedeliveryOptionPrefixType.RED }
                .Select(x => x.ToString())
                .FirstOrDefault(x => optionType.StartsWith(x, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsRedeliveryGroup(string optionType)
        {
            return HasPrefix(optionType, RedeliveryOptionPrefixType.RED);
        }

        public static bool IsAdvancedRedeliveryGroup(string optionType)
        {
            return HasPrefix(optionType, RedeliveryOptionPrefixType.ADR);
        }

        public static bool IsInflightGroup(string optionType)
        {
            return HasPrefix(optionType, RedeliveryOptionPrefixType.INF);
        }

        /// <summary>
        /// For example "Tuesday 05 March".
        /// </summary>
        public static string GetDayOfTheWeekDateInflightRedelivery(DateTime date)
        {
            return date.ToString("dddd dd MMMM");
        }

        /// <summary>
        /// The heading above the address on the thank-you screen, chosen by the option's suffix:
        /// its code or its name.
        /// </summary>
        public static string GetThankYouAddressTitle(string optionType)
        {
            if (HasSuffix(optionType, RedeliveryOptionSuffixType.PFN) || HasSuffix(optionType, RedeliveryOptionSuffixType.TryMyNeighbours))
            {
                return StringResource.to_a_neighbour;
            }
            if (HasSuffix(optionType, RedeliveryOptionSuffixType.SFP) || HasSuffix(optionType, RedeliveryOptionSuffixType.ChooseASafePlace))
            {
                return StringResource.safeplace;
            }
            if (HasSuffix(optionType, RedeliveryOptionSuffixType.CHG) || HasSuffix(optionType, RedeliveryOptionSuffixType.DeliverToAnotherAddress))
            {
                return StringResource.deliver_to_another_address;
            }
            if (HasSuffix(optionType, RedeliveryOptionSuffixType.POL) || HasSuffix(optionType, RedeliveryOptionSuffixType.CollectFromPostOffice))
            {
                return StringResource.collect_from_post_office_r;
            }
            if (HasSuffix(optionType, RedeliveryOptionSuffixType.CSP) || HasSuffix(optionType, RedeliveryOptionSuffixType.CO) || HasSuffix(optionType, RedeliveryOptionSuffixType.CollectFromDeliveryOffice))
            {
                return StringResource.collect_from_delivery_office;
            }

            return StringResource.deliver_to_my_address;
        }

        /// <summary>
        /// The office's address one part a line, as on the services near you screens.
        /// </summary>
        public static string GetAddressFormatted(OfficeLocation office)
        {
            return ServicesNearYouHelper.GetAddress(office);
        }

        /// <summary>
        /// Special Delivery items need a signature from the addressee, so they cannot be left with
        /// a neighbour.
        /// </summary>
        public static bool IsDeliverToNeighbourOptionAvailable(List<string> itemTypeNameList)
        {
            if (itemTypeNameList == null)
            {
                return true;
            }

            return !itemTypeNameList.Any(x => string.Equals(x, SpecialDeliveryItemType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A stored comma-separated address with each part on its own line. A blank address shows
        /// "-".
        /// </summary>
        public static string GetAddressDisplayNewLine(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return "-";
            }

            var parts = address.Split(',').Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x));
            return string.Join("\n", parts);
        }

        private static bool HasPrefix(string optionType, RedeliveryOptionPrefixType prefix)
        {
            return !string.IsNullOrWhiteSpace(optionType) && optionType.StartsWith(prefix.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool HasSuffix(string optionType, RedeliveryOptionSuffixType suffix)
        {
            return !string.IsNullOrWhiteSpace(optionType) && optionType.EndsWith(suffix.ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
