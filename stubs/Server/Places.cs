// Part of the stand-in for the app's remote services: the places of the seed's "places" (post offices, delivery
// offices, postboxes, parcel postboxes and lockers, and the map competition's pins) and where the seed's "addresses"
// are. A postcode is where its addresses are; a position is in the postcode of the nearest address. The location
// finder lists the places near a postcode or a position, nearest first, with their distances; the office locations
// give the post offices or delivery offices near a postcode (a redelivery card's, or that of an item in flight); the
// reverse geocoder gives the postcode of a position; the competition's file names its pins.
using System.Globalization;
using Library.SelveTor.Portable.Models.AddressSearch;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    public sealed partial class ServerState
    {
        /// <summary>How far from a postcode or a position a place may be to be near it.</summary>
        public const float NearbyMiles = 25;

        /// <summary>The seed's "places", in the app's shape of a location.</summary>
        public List<OfficeLocation> Places { get; private set; }

        /// <summary>The seed's "addresses": the address finder's addresses, each with its position and delivery point.</summary>
        public List<AddressDetailsItem> Addresses { get; private set; }

        private void LoadPlaces()
        {
            Places = Seed.ReadNewtonsoft<List<OfficeLocation>>("places") ?? new List<OfficeLocation>();
            Addresses = Seed.Read<List<AddressDetailsItem>>("addresses") ?? new List<AddressDetailsItem>();
        }

        /// <summary>Where the postcode is: the middle of its addresses; null for a postcode with none.</summary>
        public (double Latitude, double Longitude)? PositionOf(string postcode)
        {
            var positions = Addresses.Where(x => Compact(x.PostalCode) == Compact(postcode) && Compact(postcode).Length > 0).Select(Position).ToList();
            return positions.Count == 0 ? null : (positions.Average(x => x.Latitude), positions.Average(x => x.Longitude));
        }

        /// <summary>The address nearest the position, with its distance in miles; null when there are none.</summary>
        public (AddressDetailsItem Address, float Miles)? AddressNearest(double latitude, double longitude)
        {
            return Addresses.Select(x => (Address: x, Miles: Miles(latitude, longitude, Position(x).Latitude, Position(x).Longitude)))
                .OrderBy(x => x.Miles)
                .Select(x => ((AddressDetailsItem, float)?)x)
                .FirstOrDefault();
        }

        /// <summary>
        /// The places that pass the check within reach of the position, nearest first, each a copy with its distance in
        /// miles.
        /// </summary>
        public IEnumerable<OfficeLocation> PlacesNear(double latitude, double longitude, Func<OfficeLocation, bool> which)
        {
            return Places.Where(which)
                .Select(x => new OfficeLocation
                {
                    BoxId = x.BoxId,
                    Type = x.Type,
                    OfficeDetails = x.OfficeDetails,
                    BusinessDays = x.BusinessDays,
                    Facilities = x.Facilities,
                    LocationDetails = new Locationdetails
                    {
                        Latitude = x.LocationDetails.Latitude,
                        Longitude = x.LocationDetails.Longitude,
                        Distance = Miles(latitude, longitude, x.LocationDetails.Latitude, x.LocationDetails.Longitude)
                    }
                })
                .Where(x => x.LocationDetails.Distance <= NearbyMiles)
                .OrderBy(x => x.LocationDetails.Distance);
        }

        private static (double Latitude, double Longitude) Position(AddressDetailsItem address)
        {
            return (double.Parse(address.Latitude, CultureInfo.InvariantCulture), double.Parse(address.Longitude, CultureInfo.InvariantCulture));
        }

        /// <summary>The great-circle distance, to a tenth of a mile.</summary>
        private static float Miles(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double Radians(double degrees) => degrees * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Radians(latitude2 - latitude1) / 2), 2)
                + Math.Cos(Radians(latitude1)) * Math.Cos(Radians(latitude2)) * Math.Pow(Math.Sin(Radians(longitude2 - longitude1) / 2), 2);
            return (float)Math.Round(3958.8 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)), 1);
        }

        /// <summary>A postcode as the server compares it: capitals, no spaces.</summary>
        private static string Compact(string postcode)
        {
            return (postcode ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
        }
    }

    public static class Places
    {
        /// <summary>The competition's pins: places of this type, which the location finder leaves out.</summary>
        private const string PinType = "MP";

        /// <summary>How many places the location finder and the office locations give at most.</summary>
        private const int MostLocations = 30;

        /// <summary>A reverse geocode finds the postcode of an address at most this far away.</summary>
        private const float GeocodeMiles = 2;

        /// <summary>The location types the office locations are asked for, with the office types they name.</summary>
        private static readonly Dictionary<string, string> OfficeTypes = new Dictionary<string, string> { ["CSP"] = "DO", ["POL"] = "PO" };

        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet(new Uri(ServicesNearYouUrl.GetUrl("p", 0, 0)).AbsolutePath, (string postcode, string latitude, string longitude) =>
            {
                lock (state.Gate)
                {
                    return CustomerServicePoints(state, postcode, latitude, longitude);
                }
            });

            app.MapGet(new Uri(RedeliveryInflightUrl.OfficeLocations("p", false, false)).AbsolutePath, (HttpRequest request, string postCode, int? numberOfLocations, string locationType) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The request has no valid token.");
                }
                lock (state.Gate)
                {
                    var position = state.PositionOf(postCode);
                    if (position == null)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E1454", "The postcode is not right.");
                    }
                    OfficeTypes.TryGetValue(locationType ?? string.Empty, out var type);
                    return Answer.Json(state.PlacesNear(position.Value.Latitude, position.Value.Longitude, x => type == null ? OfficeTypes.ContainsValue(x.Type) : x.Type == type)
                        .Take(numberOfLocations > 0 ? numberOfLocations.Value : MostLocations)
                        .ToList());
                }
            });

            app.MapGet(new Uri(AddressyUrl.GetUrl("k", 0, 0)).AbsolutePath, (string centrePoint) =>
            {
                lock (state.Gate)
                {
                    return ReverseGeocode(state, centrePoint);
                }
            });

            app.MapGet(new Uri(ServicesNearYouCompetitionManager.CurrentCompetitionJsonUrl).AbsolutePath, () =>
            {
                lock (state.Gate)
                {
                    return Answer.Newtonsoft(state.Places.Where(x => x.Type == PinType).ToList());
                }
            });
        }

        /// <summary>
        /// The places near the position given, else near the postcode: 400 with code 1429 for what is not a postcode,
        /// 404 with code 1428 where there is nothing near.
        /// </summary>
        private static IResult CustomerServicePoints(ServerState state, string postcode, string latitude, string longitude)
        {
            (double Latitude, double Longitude)? centre = null;
            if (double.TryParse(latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && double.TryParse(longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lng)
                && (lat != 0 || lng != 0))
            {
                centre = (lat, lng);
            }
            else if (!Utilities.IsValidPostcode(postcode))
            {
                return NotFound(StatusCodes.Status400BadRequest, postcode, "1429", "That is not a postcode.");
            }
            else
            {
                centre = state.PositionOf(postcode);
            }

            var near = centre == null ? new List<OfficeLocation>() : state.PlacesNear(centre.Value.Latitude, centre.Value.Longitude, x => x.Type != PinType).Take(MostLocations).ToList();
            return near.Count == 0
                ? NotFound(StatusCodes.Status404NotFound, postcode, "1428", "There are no services near " + postcode + ".")
                : Answer.Newtonsoft(near);
        }

        private static IResult NotFound(int status, string postcode, string code, string description)
        {
            return Answer.Newtonsoft(new ServicesNearYouErrorModel { PostCode = postcode, Errors = { new Error { Code = code, Description = description } } }, status);
        }

        /// <summary>The postcode of the address nearest the point "latitude,longitude"; else the item that tells the error.</summary>
        private static IResult ReverseGeocode(ServerState state, string centrePoint)
        {
            var parts = (centrePoint ?? string.Empty).Split(',');
            if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
            {
                return Answer.Json(new AddressyModel { Items = { new AddressyItem { Error = "1001", Description = "CentrePoint Invalid", Cause = "The CentrePoint is not a latitude and a longitude.", Resolution = "Give the point as latitude,longitude." } } });
            }

            var nearest = state.AddressNearest(lat, lng);
            if (nearest == null || nearest.Value.Miles > GeocodeMiles)
            {
                return Answer.Json(new AddressyModel { Items = { new AddressyItem { Error = "1002", Description = "No Postcode Found", Cause = "There is no postcode near the point.", Resolution = "Try a point in the United Kingdom." } } });
            }
            var address = nearest.Value.Address;
            return Answer.Json(new AddressyModel
            {
                Items =
                {
                    new AddressyItem
                    {
                        Postcode = address.PostalCode,
                        Location = address.City,
                        Latitude = lat,
                        Longitude = lng,
                        Distance = Math.Round(nearest.Value.Miles * 1609.344),
                        Accuracy = "Postcode"
                    }
                }
            });
        }
    }
}
