// Part of the stand-in for the app's remote services: the address finder on the API host (/addressfind/v1/), over the
// seed's "addresses". A search by text finds the addresses whose postcode or first line holds it, a search in a
// container the addresses of that postcode, and a retrieve gives one address in full, with the extra fields asked for
// (field1format={PAFDeliveryPointSuffix} gives its delivery point suffix).
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>An address of the seed's "addresses": the finder's full address and its delivery point suffix.</summary>
    public sealed class FinderAddress
    {
        public AddressModel Address { get; set; }

        public string DeliveryPointSuffix { get; set; }
    }

    public static class AddressFinder
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var addresses = state.Seed.Read<List<FinderAddress>>("addresses") ?? new List<FinderAddress>();
            foreach (var address in addresses.Select(x => x.Address))
            {
                address.Label = string.Join("\n", new[] { address.Company, address.Line1, address.Line2, address.Line3, address.City, address.PostalCode }.Where(x => !string.IsNullOrWhiteSpace(x)));
            }

            var find = new Uri(FindAddressPostcodeUrl.GetCaptureTextUrl(string.Empty)).AbsolutePath;
            app.MapGet(find, (string text, string container) =>
            {
                var found = container != null
                    ? addresses.Where(x => Compact(x.Address.PostalCode) == Compact(container))
                    : addresses.Where(x => !string.IsNullOrWhiteSpace(text)
                        && (Compact(x.Address.PostalCode).Contains(Compact(text)) || x.Address.Line1.Contains(text.Trim(), StringComparison.OrdinalIgnoreCase)));
                return Answer.Json(new AddressFindCaptureModel
                {
                    Items = found.Select(x => new CaptureItem
                    {
                        Id = x.Address.Id,
                        Type = "Address",
                        Text = x.Address.Line1,
                        Highlight = string.Empty,
                        Description = x.Address.City + " " + x.Address.PostalCode
                    }).ToList()
                });
            });

            var retrieve = new Uri(FindAddressPostcodeUrl.GetRetrieveUrl(string.Empty)).AbsolutePath;
            app.MapGet(retrieve, (string id, string field1format) =>
            {
                var found = addresses.FirstOrDefault(x => x.Address.Id == id);
                if (found == null)
                {
                    return Answer.Error(StatusCodes.Status404NotFound, "1001", "There is no address " + id + ".");
                }
                var address = Newtonsoft.Json.JsonConvert.DeserializeObject<AddressModel>(Newtonsoft.Json.JsonConvert.SerializeObject(found.Address));
                address.Field1 = field1format == "{" + AddressFindFieldFormat.PAFDeliveryPointSuffix + "}" ? found.DeliveryPointSuffix : string.Empty;
                return Answer.Json(new AddressFindRetrieveModel { Items = { address } });
            });
        }

        private static string Compact(string text)
        {
            return (text ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
        }
    }
}
