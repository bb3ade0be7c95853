// Part of the stand-in for the app's remote services: the address finder on the API host (/addressfind/v1/), over the
// seed's "addresses". A search by text gives the addresses of a postcode written in full; other text finds the
// addresses whose postcode, street or first line holds it, a street with several of them as one container of its
// addresses. A search in a container gives its addresses, and a retrieve gives one address in full, with its place and
// delivery point, and the extra fields asked for (field1format={PAFDeliveryPointSuffix} gives its delivery point
// suffix).
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Models.AddressSearch;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    public static class AddressFinder
    {
        /// <summary>The start of a container's id; the rest names its street and town.</summary>
        private const string StreetContainer = "GB|STREET|";

        public static void Map(WebApplication app, ServerState state)
        {
            var find = new Uri(FindAddressPostcodeUrl.GetCaptureTextUrl(string.Empty)).AbsolutePath;
            app.MapGet(find, (string text, string container) =>
            {
                lock (state.Gate)
                {
                    return Answer.Json(new AddressItemsResponse { Items = container != null ? InContainer(state, container) : Find(state, text) });
                }
            });

            var retrieve = new Uri(FindAddressPostcodeUrl.GetRetrieveUrl(string.Empty)).AbsolutePath;
            app.MapGet(retrieve, (string id, string field1format) =>
            {
                AddressDetailsItem found;
                lock (state.Gate)
                {
                    found = state.Addresses.FirstOrDefault(x => x.Id == id);
                }
                if (found == null)
                {
                    return Answer.Error(StatusCodes.Status404NotFound, "1001", "There is no address " + id + ".");
                }
                var address = JsonHelper.Deserialize<AddressDetailsItem>(JsonHelper.Serialize(found));
                address.Label = string.Join("\n", new[] { address.Company, address.SubBuilding, address.BuildingName, address.Line1, address.Line2, address.Line3, address.City, address.PostalCode }
                    .Where(x => !string.IsNullOrWhiteSpace(x)));
                address.Field1 = field1format == "{" + AddressFindFieldFormat.PAFDeliveryPointSuffix + "}" ? address.Dps : string.Empty;
                return Answer.Json(new AddressItemResponse { Items = { address } });
            });
        }

        /// <summary>The addresses of a postcode written in full, else what the text finds, a street's several addresses as its container.</summary>
        private static List<AddressSummaryModel> Find(ServerState state, string text)
        {
            var wanted = (text ?? string.Empty).Trim();
            if (wanted.Length == 0)
            {
                return new List<AddressSummaryModel>();
            }
            var ofPostcode = state.Addresses.Where(x => Compact(x.PostalCode) == Compact(wanted)).ToList();
            if (ofPostcode.Count > 0)
            {
                return ofPostcode.Select(Item).ToList();
            }

            return state.Addresses
                .Where(x => Compact(x.PostalCode).Contains(Compact(wanted))
                    || x.Street.Contains(wanted, StringComparison.OrdinalIgnoreCase) || x.Line1.Contains(wanted, StringComparison.OrdinalIgnoreCase))
                .GroupBy(x => (x.Street, x.City))
                .Select(street => street.Count() == 1
                    ? Item(street.First())
                    : new AddressSummaryModel
                    {
                        Id = StreetContainer + street.Key.Street + "|" + street.Key.City,
                        Type = "Street",
                        Text = street.Key.Street,
                        Description = street.Key.City + " " + string.Join(", ", street.Select(x => x.PostalCode).Distinct()) + " - " + street.Count() + " Addresses"
                    })
                .ToList();
        }

        private static List<AddressSummaryModel> InContainer(ServerState state, string container)
        {
            return state.Addresses.Where(x => StreetContainer + x.Street + "|" + x.City == container).Select(Item).ToList();
        }

        private static AddressSummaryModel Item(AddressDetailsItem address)
        {
            return new AddressSummaryModel
            {
                Id = address.Id,
                Type = "Address",
                Text = address.Line1,
                Description = address.City + " " + address.PostalCode
            };
        }

        private static string Compact(string text)
        {
            return (text ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
        }
    }
}
