// Part of the stand-in for the app's remote services: proof of posting on the app gateway. It finds a parcel postbox
// by the barcode on it (its place, and its address) among the parcel postboxes of the seed's "places", whose box id is
// that barcode, and gives the electronic
// proof of posting of a paid item put into one: a PDF certificate of posting, made from the item and the postbox, and
// kept from the first time it is asked for.
using System.Globalization;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>An item's posting as first certified: into which postbox, and when.</summary>
    public sealed class Posting
    {
        public string PostboxBarcode { get; set; }

        public DateTime PostedOn { get; set; }
    }

    public sealed partial class ServerState
    {
        /// <summary>The certified postings, by the item's tracking number or indicia.</summary>
        public Dictionary<string, Posting> Postings { get; } = new Dictionary<string, Posting>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The parcel postbox of the places with that barcode, or null.</summary>
        public OfficeLocation PostboxOf(string barcode) =>
            Places.FirstOrDefault(x => x.Type == "PPB" && string.Equals(x.BoxId, barcode?.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    public static class ProofOfPosting
    {
        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet(Answer.PathOf(ProofOfPostingUrl.GetParcelPostboxLocation("{barcode}")), (string barcode) =>
            {
                var postbox = state.PostboxOf(barcode);
                return postbox == null
                    ? NotFound("E1143")
                    : Answer.Newtonsoft(new ProofOfPostingModel { Barcode = postbox.BoxId, Latitude = postbox.LocationDetails.Latitude, Longitude = postbox.LocationDetails.Longitude });
            });

            app.MapGet(Answer.PathOf(ProofOfPostingUrl.GetParcelPostboxAddress("{barcode}")), (string barcode) =>
            {
                var postbox = state.PostboxOf(barcode);
                return postbox == null
                    ? NotFound("E1143")
                    : Answer.Json(new ParcelPostboxAddressModel { AddressLine1 = postbox.OfficeDetails.Name, City = postbox.OfficeDetails.Town, Postcode = postbox.OfficeDetails.Postcode });
            });

            app.MapGet(Answer.PathOf(ProofOfPostingUrl.GetEpop("{reference}", "")), (string reference, string barcode) => Certificate(state, reference, barcode));
        }


        /// <summary>The body the app's proof-of-posting requests read on a failure: its error code.</summary>
        private static IResult NotFound(string errorCode) =>
            Answer.Newtonsoft(new ProofOfPostingErrorModel { HttpCode = "404", ErrorCode = errorCode }, StatusCodes.Status404NotFound);

        /// <summary>
        /// The certificate of posting of a paid item: 404 with E1142 for an item the server doesn't know or that
        /// isn't paid, E1143 for an unknown postbox, E1146 once the label's time to post has passed.
        /// </summary>
        private static IResult Certificate(ServerState state, string reference, string barcode)
        {
            lock (state.Gate)
            {
                foreach (var transaction in state.Transactions.Values)
                {
                    state.Settle(transaction);
                }
                var shipment = state.Shipments.Values.FirstOrDefault(x => x.PaidOn != null
                    && (string.Equals(x.TrackingNumber, reference, StringComparison.OrdinalIgnoreCase) || string.Equals(x.IndiciaId, reference, StringComparison.OrdinalIgnoreCase)));
                if (shipment == null)
                {
                    return NotFound("E1142");
                }

                if (!state.Postings.TryGetValue(reference, out var posting))
                {
                    if (state.PostboxOf(barcode) == null)
                    {
                        return NotFound("E1143");
                    }
                    if (DateTime.Today > shipment.PaidOn.Value.Date.AddDays(state.Sending.LabelDays))
                    {
                        return NotFound("E1146");
                    }
                    posting = new Posting { PostboxBarcode = state.PostboxOf(barcode).BoxId, PostedOn = DateTime.Now };
                    state.Postings[reference] = posting;
                }

                var postbox = state.PostboxOf(posting.PostboxBarcode);
                var service = state.SendingServiceOf(shipment);
                var to = shipment.Recipient;
                var lines = new[]
                {
                    "Item: " + reference.ToUpperInvariant(),
                    "Service: " + service?.ShippingServiceDisplayName,
                    "To: " + string.Join(", ", new[] { to.FirstName + " " + to.LastName, to.City, to.Postcode }.Where(x => !string.IsNullOrWhiteSpace(x))),
                    "Posted in: " + string.Join(", ", postbox.OfficeDetails.Name, postbox.OfficeDetails.Town, postbox.OfficeDetails.Postcode) + " (postbox " + postbox.BoxId + ")",
                    "Posted on: " + posting.PostedOn.ToString("d MMMM yyyy, HH:mm", CultureInfo.InvariantCulture)
                };
                return Results.Bytes(Documents.Pdf("Certificate of posting", lines), "application/pdf");
            }
        }
    }
}
