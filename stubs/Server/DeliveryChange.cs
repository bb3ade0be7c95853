// Part of the stand-in for the app's remote services: changing the delivery of an item in flight. It answers from
// each seed item's "deliveryChange" (the options it offers, on which days, and its safe places); the post offices and
// delivery offices to collect from are the office locations of the places near the item's postcode. The option
// chosen is kept on the item: the next options show it as the last request, and the item's tracking gets an event
// for it.
using System.Globalization;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>
    /// What an item offers while in flight (a seed item's "deliveryChange"): its options, the address and e-mail it
    /// goes to, its safe places, and the last option asked for.
    /// </summary>
    public sealed class DeliveryChange
    {
        public string ProductGroup { get; set; }

        public string NotificationEmail { get; set; }

        public InflightAddress OriginalAddress { get; set; } = new InflightAddress();

        public List<DeliveryChangeOption> Options { get; set; } = new List<DeliveryChangeOption>();

        public List<InflightSafeplaceDetails> SafePlaces { get; set; } = new List<InflightSafeplaceDetails>();

        /// <summary>The option last asked for; null until one is.</summary>
        public InflightLastOptionRequest LastOptionRequest { get; set; }

        /// <summary>Changes are open until the item is delivered.</summary>
        public bool IsOpen(TrackedItem item) => Options.Count > 0 && !TrackingHelper.IsEventDelivered(item.Summary.LastEventCode);

        /// <summary>The days the option can be had on, counted from today.</summary>
        public IEnumerable<DateTime> Days(DeliveryChangeOption option) => option.DaysAhead.Select(x => DateTime.Today.AddDays(x));
    }

    /// <summary>An option of a delivery change and the days from today it can be had on.</summary>
    public sealed class DeliveryChangeOption
    {
        public string OptionType { get; set; }

        public string OptionName { get; set; }

        public string OptionDescription { get; set; }

        public string OptionHelpText { get; set; }

        public string OptionGroup { get; set; }

        public List<int> DaysAhead { get; set; } = new List<int>();
    }

    public static class DeliveryChanges
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var path = Answer.PathOf(RedeliveryInflightUrl.RedeliveryOptionsSubmit("{mailPieceId}"));

            app.MapGet(path + "/availability", (HttpRequest request, string mailPieceId) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                lock (state.Gate)
                {
                    if (!state.Items.TryGetValue(mailPieceId, out var item))
                    {
                        return Answer.Error(StatusCodes.Status404NotFound, "E1142", "We can't find " + mailPieceId.ToUpperInvariant() + ".");
                    }
                    return Answer.Newtonsoft(new RedeliveryInflightOptionsAvailabilityModel
                    {
                        MailPieces = new InflightAvailabilityMailpieces
                        {
                            MailPieceId = item.MailPieceId,
                            Details = new InflightAvailabilityDetails
                            {
                                UniqueItemId = item.MailPieceId,
                                OneDBarcode = item.MailPieceId,
                                ProductId = item.Summary.ProductId,
                                ProductName = item.Summary.ProductName,
                                DeliveryChangeProductGroup = item.DeliveryChange?.ProductGroup ?? string.Empty,
                                IsDeliveryChangeAvailable = item.DeliveryChange?.IsOpen(item) == true
                            }
                        }
                    });
                }
            });

            // The options for the postcode the item goes to, day by day.
            app.MapGet(path, (HttpRequest request, string mailPieceId, string postCode) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                lock (state.Gate)
                {
                    var error = Check(state, mailPieceId, postCode, out var item);
                    if (error != null)
                    {
                        return error;
                    }
                    var change = item.DeliveryChange;
                    var days = change.Options.SelectMany(change.Days).Distinct().OrderBy(x => x).ToList();
                    return Answer.Newtonsoft(new RedeliveryInflightOptionsModel
                    {
                        MailPieces = new InflightMailPieces
                        {
                            MailPieceId = item.MailPieceId,
                            Details = new InflightDetails
                            {
                                UniqueItemId = item.MailPieceId,
                                OneDBarcode = item.MailPieceId,
                                ProductName = item.Summary.ProductName,
                                DeliveryChangeProductGroup = change.ProductGroup ?? string.Empty,
                                PredictedDeliveryDate = item.DeliveryDaysAhead == null ? string.Empty : DateTime.Today.AddDays(item.DeliveryDaysAhead.Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                                OriginalNotificationEmail = change.NotificationEmail ?? string.Empty,
                                UpdatedNotificationEmail = change.LastOptionRequest?.OptionDetails?.UpdatedNotificationEmail ?? string.Empty,
                                OriginalAddress = change.OriginalAddress
                            },
                            DatewiseOptions = days.Select(day => new InflightDatewiseOptions
                            {
                                OptDt = day,
                                Option = change.Options.Where(x => change.Days(x).Contains(day)).Select(x => new InflightOption { OptionType = x.OptionType }).ToList()
                            }).ToList(),
                            OptionTypes = change.Options.Select(x => new InflightTypes
                            {
                                OptionType = x.OptionType,
                                OptionName = x.OptionName ?? string.Empty,
                                OptionDescription = x.OptionDescription ?? string.Empty,
                                OptionHelpText = x.OptionHelpText ?? string.Empty,
                                OptionGroup = x.OptionGroup ?? string.Empty,
                                CutOffDateTime = change.Days(x).Max().AddHours(-4)
                            }).ToList(),
                            LastOptionRequest = change.LastOptionRequest,
                            SafePlaceDetails = change.SafePlaces
                        }
                    });
                }
            });

            // The option chosen: it must be one the item offers, on one of its days.
            app.MapPost(path, async (HttpRequest request, string mailPieceId) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                RedeliveryInflightOptionsBodyModel body;
                using (var reader = new StreamReader(request.Body))
                {
                    try
                    {
                        body = Newtonsoft.Json.JsonConvert.DeserializeObject<RedeliveryInflightOptionsBodyModel>(await reader.ReadToEndAsync());
                    }
                    catch (Newtonsoft.Json.JsonException)
                    {
                        body = null;
                    }
                }
                var optionRequest = body?.MailPieces?.OptionRequest;
                if (optionRequest?.OptionDetails == null)
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E1457", "The request names no option.");
                }

                lock (state.Gate)
                {
                    var error = Check(state, mailPieceId, body.MailPieces.DestinationPostCode, out var item);
                    if (error != null)
                    {
                        return error;
                    }
                    var change = item.DeliveryChange;
                    var option = change.Options.FirstOrDefault(x => string.Equals(x.OptionType, optionRequest.OptionDetails.OptionType, StringComparison.OrdinalIgnoreCase));
                    if (option == null)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E1461", "That option is not offered for this item.");
                    }
                    if (!change.Days(option).Contains(optionRequest.OptionDetails.RequestedActionDateTime.Date))
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E1462", "That option is not offered on that day.");
                    }

                    change.LastOptionRequest = new InflightLastOptionRequest
                    {
                        OptionDetails = new InflightLastOptionDetails
                        {
                            RequestedDateTime = optionRequest.OptionDetails.RequestedDateTime,
                            RequestedActionDateTime = optionRequest.OptionDetails.RequestedActionDateTime,
                            OptionType = option.OptionType,
                            UpdatedNotificationEmail = optionRequest.OptionDetails.UpdatedNotificationEmail ?? string.Empty
                        },
                        Address = Newtonsoft.Json.JsonConvert.DeserializeObject<InflightAddress>(Newtonsoft.Json.JsonConvert.SerializeObject(optionRequest.Address)) ?? new InflightAddress(),
                        SafePlaceDetails = Newtonsoft.Json.JsonConvert.DeserializeObject<InflightSafeplaceDetails>(Newtonsoft.Json.JsonConvert.SerializeObject(optionRequest.SafePlaceDetails)) ?? new InflightSafeplaceDetails()
                    };

                    // The item's tracking tells of the change from now on.
                    var eventName = "Delivery change requested: " + option.OptionName;
                    var now = DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);
                    item.Events.Add(new Events { EventName = eventName, EventDateTime = now, LocationName = "SelveTor app" });
                    item.Summary.LastEventName = eventName;
                    item.Summary.LastEventDateTime = now;
                    item.Summary.SummaryLine = option.OptionName + " on " + optionRequest.OptionDetails.RequestedActionDateTime.ToString("dddd d MMMM", CultureInfo.InvariantCulture) + ", as you asked.";
                    item.DeliveryDaysAhead = (optionRequest.OptionDetails.RequestedActionDateTime.Date - DateTime.Today).Days;

                    return Answer.Newtonsoft(new RedeliveryInflightOptionsPostModel { MailPieceId = item.MailPieceId, Status = "ACCEPTED" });
                }
            });

            // Whether a neighbour's postcode is near enough: in the same postcode sector as the item's.
            app.MapGet("/addresses/v1/{originalPostcode}/matches", (HttpRequest request, string originalPostcode, string neighbouringPostcode) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                var original = Sector(originalPostcode);
                if (original == null || string.IsNullOrWhiteSpace(neighbouringPostcode))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E1454", "Both postcodes are needed.");
                }
                return Answer.Newtonsoft(new RedeliveryInflightOptionsNeighbourModel
                {
                    DeliveryPostcode = originalPostcode.ToUpperInvariant(),
                    NeighbouringPostcode = neighbouringPostcode.ToUpperInvariant(),
                    Matches = Sector(neighbouringPostcode) == original
                });
            });
        }

        /// <summary>The item with delivery changes open for the postcode, else the error that the app reads.</summary>
        private static IResult Check(ServerState state, string mailPieceId, string postcode, out TrackedItem item)
        {
            if (!state.Items.TryGetValue(mailPieceId, out item))
            {
                return Answer.Error(StatusCodes.Status404NotFound, "E1142", "We can't find " + mailPieceId.ToUpperInvariant() + ".");
            }
            if (item.DeliveryChange?.IsOpen(item) != true)
            {
                return Answer.Error(StatusCodes.Status400BadRequest, "E1458", "This item's delivery can't be changed.");
            }
            if (!Tracking.SamePostcode(postcode, item.Postcode))
            {
                return Answer.Error(StatusCodes.Status400BadRequest, "E1142", "That postcode doesn't match the address the item is going to.");
            }
            return null;
        }

        /// <summary>The postcode's sector (outward code and the inward code's digit), or null when it is not a postcode.</summary>
        private static string Sector(string postcode)
        {
            var plain = new string((postcode ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            return plain.Length >= 5 && char.IsDigit(plain[^3]) ? plain.Substring(0, plain.Length - 3) + " " + plain[^3] : null;
        }
    }
}
