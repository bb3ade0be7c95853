/*
 * Turns an address-search response into list items for display and checks whether the response
 * holds real results. CreateListItems logs and skips any item it cannot use instead of failing, so
 * the returned list can be shorter than Items, or empty.
 */
using Library.SelveTor.Portable.Models.AddressSearch;
using Library.SelveTor.Portable.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Library.SelveTor.Shared.Registration
{
    public static class AdressSearchResultsHelper
    {
        public static List<AddressListItemModel> CreateListItems(this AddressItemsResponse addressItems)
        {
            var addressItemsList = new List<AddressListItemModel>();

            if (addressItems == null)
            {
                MsAppCentreAnalyticsHelper.TrackEvent(typeof(AdressSearchResultsHelper), "addressItems is null");
                return addressItemsList;
            }

            foreach (var resultItem in addressItems.Items)
            {
                if (resultItem == null)
                {
                    MsAppCentreAnalyticsHelper.TrackEvent(typeof(AdressSearchResultsHelper), "resultItem is null");
                    continue;
                }
                // A null Type is treated as empty, so it also counts as an entry standing for many
                // addresses.
                bool isManyAddresses = !(resultItem?.Type ?? string.Empty).Contains("Address");
                if (isManyAddresses)
                {
                    if (String.IsNullOrEmpty(resultItem.Description))
                    {
                        MsAppCentreAnalyticsHelper.TrackEvent(typeof(AdressSearchResultsHelper), "resultItem.Description is null");
                        continue;
                    }
                    try
                    {
                        // Replaces the last '-' and everything after it: "Town - 12 Addresses"
                        // becomes "Town  - Many Addresses", keeping the space before the dash. A
                        // description with no '-' is left unchanged, and any exception skips the
                        // item after logging.
                        resultItem.Description = Regex.Replace(resultItem.Description, @"-[^-]*(?!.*-)", " - Many Addresses");
                    }
                    catch (Exception ex) 
                    {
                        MsAppCentreAnalyticsHelper.TrackException(typeof(AdressSearchResultsHelper), ex);
                        continue;
                    }
                }
                if (string.IsNullOrEmpty(resultItem.Id))
                {
                    MsAppCentreAnalyticsHelper.TrackEvent(typeof(AdressSearchResultsHelper), "resultItem.Id is null");
                }
                else if (string.IsNullOrEmpty(resultItem.Text))
                {
                    MsAppCentreAnalyticsHelper.TrackEvent(typeof(AdressSearchResultsHelper), "resultItem.Text is null");
                }
                else
                {
                    // The display text is Text, a comma, then Description; for example "1 High St"
                    // and "Town" give "1 High St,Town".
                    var addressItemsListItem = new AddressListItemModel(resultItem?.Id, resultItem?.Text + "," + resultItem?.Description, isManyAddresses);
                    addressItemsList.Add(addressItemsListItem);
                }
            }

            return addressItemsList;
        }

        /// <summary>
        /// True when there is at least one item and the first description contains neither error
        /// phrase. A null first item or a null description counts as valid because the checks
        /// compare against true.
        /// </summary>
        public static bool HasValidAddressResponse(this AddressItemsResponse addressItems)
        {
            return addressItems.Items.Any() && addressItems.Items.FirstOrDefault()?.Description?.Contains("No response") != true && addressItems.Items.FirstOrDefault()?.Description?.Contains("Text or Container Required") != true;
        }
    }
}
