// Part of the stand-in for the app's remote services: the address finder behind the API host (/addressfind/v1), a
// small stand-in. "find" gives the seed's "addresses" whose postcode starts with the text or whose address holds it,
// as address items; "retrieve" gives the address of an item's id.
using Library.SelveTor.Portable.Models.AddressFind;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    public sealed partial class ServerState
    {
        /// <summary>The addresses the finder knows: the seed's "addresses".</summary>
        public List<AddressModel> Addresses { get; private set; }

        private void LoadAddresses()
        {
            Addresses = Seed.Read<List<AddressModel>>("addresses") ?? new List<AddressModel>();
        }
    }

    public static class AddressFinder
    {
        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet(new Uri(FindAddressPostcodeUrl.GetCaptureTextUrl(string.Empty)).AbsolutePath, (string text, string container) =>
            {
                var search = Compact(text ?? container);
                var items = search.Length == 0
                    ? new List<AddressModel>()
                    : state.Addresses.Where(x => Compact(x.PostalCode).StartsWith(search) || Compact(x.Label).Contains(search) || x.Id == (container ?? text)).ToList();
                return Answer.Json(new AddressFindCaptureModel
                {
                    Items = items.Select(x => new CaptureItem { Id = x.Id, Type = "Address", Text = x.Line1, Description = x.City + ", " + x.PostalCode }).ToList()
                });
            });

            app.MapGet(new Uri(FindAddressPostcodeUrl.GetRetrieveUrl(string.Empty)).AbsolutePath, (string id) =>
                Answer.Json(new AddressFindRetrieveModel { Items = state.Addresses.Where(x => x.Id == id).ToList() }));
        }

        /// <summary>The text in upper case without spaces or line breaks, as postcodes are compared.</summary>
        private static string Compact(string text) => new string((text ?? string.Empty).Where(x => !char.IsWhiteSpace(x)).ToArray()).ToUpperInvariant();
    }
}
