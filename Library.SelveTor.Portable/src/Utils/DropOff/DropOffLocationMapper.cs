/*
 * Maps a shipping service id to its display name and the places where an item may be dropped off.
 * GetShippingServiceInfo picks the service, and GetShippingLocations builds a fresh list of the
 * four location kinds, removing any kinds the service excludes.
 * ShippingService.GenerateDescription then turns the name and the remaining locations into
 * customer-facing text with one bullet per location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Utils.DropOff
{
    public static class DropOffLocationMapper
    {
        /// <summary>
        /// Every arm matches by a case-insensitive comparison in its guard, so the ToUpper value
        /// itself is not compared. Its only effect is that a null id throws. Unknown ids fall to
        /// the last arm and give null. For example, "tolp48sf" matches "Tracked 48" and keeps
        /// Postbox, Parcel Postbox and Delivery Office.
        /// </summary>
        public static ShippingService GetShippingServiceInfo(string shippingServiceId) => shippingServiceId.ToUpper() switch
        {
            _ when "OLP1".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) => new ShippingService { DisplayName = "SelveTor 1st Class", Locations = GetShippingLocations() },
            _ when "OLP2".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) => new ShippingService { DisplayName = "SelveTor 2nd Class", Locations = GetShippingLocations() },
            _ when "SDOLP1PM".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) => new ShippingService
            {
                DisplayName = "SelveTor Special Delivery Guaranteed by 1pm",
                Locations = GetShippingLocations(
                    ServicesNearYouLocationType.Postbox,
                    ServicesNearYouLocationType.ParcelPostbox)
            },
            _ when "OLP1SF".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) || "OLP2SF".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) => new ShippingService { DisplayName = "SelveTor Signed For", Locations = GetShippingLocations() },
            _ when "TOLP24".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) || "TOLP24SF".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) || "TOLP24SFA".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) => new ShippingService
            {
                DisplayName = "Tracked 24",
                Locations = GetShippingLocations(
                    ServicesNearYouLocationType.PostOffice)
            },
            _ when "TOLP48".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) || "TOLP48SF".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) || "TOLP48SFA".Equals(shippingServiceId, StringComparison.OrdinalIgnoreCase) => new ShippingService
            {
                DisplayName = "Tracked 48",
                Locations = GetShippingLocations(
                    ServicesNearYouLocationType.PostOffice)
            },
            _ => null
        };

        /// <summary>
        /// Called with no arguments, params gives an empty array, so all four locations are kept.
        /// Each call builds a new list, so changes a caller makes cannot leak into another service.
        /// </summary>
        private static List<ShippingLocation> GetShippingLocations(params ServicesNearYouLocationType[] filteredOut)
        {
            var locations = new List<ShippingLocation>
            {
                new ShippingLocation
                {
                    Type = ServicesNearYouLocationType.Postbox,
                    Description = "Postbox",
                    SubTypes = new[] { "PB", "IB", "PP" }
                },
                new ShippingLocation
                {
                    Type = ServicesNearYouLocationType.ParcelPostbox,
                    Description = "Parcel Postbox",
                    SubTypes = new[] { "PPB" }
                },
                new ShippingLocation
                {
                    Type = ServicesNearYouLocationType.DeliveryOffice,
                    Description = "SelveTor Delivery Office / Customer Service Point",
                    SubTypes = new[] { "DO" }
                },
                new ShippingLocation
                {
                    Type = ServicesNearYouLocationType.PostOffice,
                    Description = "Post Office® branch",
                    SubTypes = new[] { "PO" }
                }
            };

            // Only an explicit null argument reaches this check as null; an empty params array
            // passes through and filters out nothing.
            if (filteredOut != null)
            {
                locations =  locations.Where(location => !filteredOut.Contains(location.Type)).ToList();
            }
            return locations;
        }
    }

    public class ShippingLocation
    {
        public ServicesNearYouLocationType Type { get; set; }
        public string[] SubTypes { get; set; }
        public string Description { get; set; }
    }

    public class ShippingService
    {
        public string DisplayName { get; set; }
        public List<ShippingLocation> Locations { get; set; }

        /// <summary>
        /// Builds a fixed lead sentence, two newlines, a heading, and then one "\t• description"
        /// line per location. Each bullet ends in Environment.NewLine, so the text ends with a
        /// newline. Locations must not be null, or the loop throws.
        /// </summary>
        public string GenerateDescription()
        {
            var str = new System.Text.StringBuilder();
            str.Append("As you’ve bought a ").Append(DisplayName).Append(
                " item you can access our free label printing & drop off service available at a SelveTor Delivery Office / Customer Service Point.");

            var strLoc = new System.Text.StringBuilder();
            foreach (var loc in Locations)
            {
                strLoc
                    .Append("\t• ")
                    .Append(loc.Description)
                    .Append(Environment.NewLine);
            }

            str.Append(Environment.NewLine).Append(Environment.NewLine).Append(
                    "Or if you prefer to print your label at home, you can drop your item off at the following locations:")
                .Append(Environment.NewLine)
                .Append(strLoc);

            return str.ToString();
        }
    }
}
