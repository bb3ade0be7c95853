// Part of the stand-in for the app's remote services: the tracking service. It answers from the seed's "items" (the
// events, summary and proof of delivery of each mail piece), "trackingHistory" (what each user has tracked),
// "passports" (passport applications and their documents), "consignments" (parcel consignments) and "senders" (the
// senders' logos). An item that a signed-in user tracks joins that user's history.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using MyTrackedItems = Library.SelveTor.Portable.Models.MyTrackedItems;

namespace SelveTor.Server
{
    /// <summary>
    /// A mail piece of the seed's "items": what the tracking service knows of it, the postcode it goes to, the
    /// signature taken at delivery and the delivery changes it offers while in flight.
    /// </summary>
    public sealed class TrackedItem
    {
        public string MailPieceId { get; set; }

        public string Postcode { get; set; }

        public string CarrierShortName { get; set; }

        public string CarrierFullName { get; set; }

        public Summary Summary { get; set; } = new Summary();

        public List<Events> Events { get; set; } = new List<Events>();

        public Preadvice Preadvice { get; set; }

        public GreenCredentialsModel GreenCredentials { get; set; }

        /// <summary>Days from today to the estimated delivery; null when there is no estimate.</summary>
        public int? DeliveryDaysAhead { get; set; }

        public string SignatureSvg { get; set; }

        /// <summary>The delivery changes it offers; null when it offers none.</summary>
        public DeliveryChange DeliveryChange { get; set; }
    }

    /// <summary>An entry of the seed's "trackingHistory": an item a user has tracked.</summary>
    public sealed class HistoryEntry
    {
        public string UserGuid { get; set; }

        public string MailPieceId { get; set; }

        public string Alias { get; set; }

        public DateTime LastAccessed { get; set; }
    }

    /// <summary>A passport application of the seed's "passports": its number, postcode and documents.</summary>
    public sealed class PassportApplication
    {
        public string PanNumber { get; set; }

        public string Postcode { get; set; }

        public List<TrackingTorvevioDetailsModel> TrackingDetails { get; set; } = new List<TrackingTorvevioDetailsModel>();
    }

    /// <summary>A parcel consignment of the seed's "consignments" and its items.</summary>
    public sealed class Consignment
    {
        public string ConsignmentNumber { get; set; }

        public List<TrackingTorvevioAndPfwConsignmentsDetailsModel> Items { get; set; } = new List<TrackingTorvevioAndPfwConsignmentsDetailsModel>();
    }

    /// <summary>A sender of the seed's "senders" and its logo.</summary>
    public sealed class Sender
    {
        public string SenderName { get; set; }

        public string LogoSvg { get; set; }
    }

    public sealed partial class ServerState
    {
        /// <summary>The mail pieces, by reference.</summary>
        public Dictionary<string, TrackedItem> Items { get; private set; }

        /// <summary>What the users have tracked, most recent first.</summary>
        public List<HistoryEntry> TrackingHistory { get; private set; }

        public List<PassportApplication> Passports { get; private set; }

        public List<Consignment> Consignments { get; private set; }

        public List<Sender> Senders { get; private set; }

        /// <summary>The item lists handed out with a history, by the token that names them in a summary request.</summary>
        public Dictionary<string, List<string>> SummaryTokens { get; } = new Dictionary<string, List<string>>();

        private void LoadTracking()
        {
            Items = (Seed.ReadNewtonsoft<List<TrackedItem>>("items") ?? new List<TrackedItem>())
                .ToDictionary(x => x.MailPieceId, StringComparer.OrdinalIgnoreCase);
            TrackingHistory = (Seed.ReadNewtonsoft<List<HistoryEntry>>("trackingHistory") ?? new List<HistoryEntry>())
                .OrderByDescending(x => x.LastAccessed).ToList();
            Passports = Seed.ReadNewtonsoft<List<PassportApplication>>("passports") ?? new List<PassportApplication>();
            Consignments = Seed.ReadNewtonsoft<List<Consignment>>("consignments") ?? new List<Consignment>();
            Senders = Seed.ReadNewtonsoft<List<Sender>>("senders") ?? new List<Sender>();
        }

        /// <summary>
        /// The item as the tracking service gives it: its events latest first, its estimated delivery counted from
        /// today, the link to its delivery changes while they are open, and its sender's logo on this server.
        /// Called under Gate.
        /// </summary>
        public MailPieces ToMailPiece(TrackedItem item)
        {
            var estimatedDate = item.DeliveryDaysAhead == null ? string.Empty : DateTime.Today.AddDays(item.DeliveryDaysAhead.Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var mailPiece = new MailPieces
            {
                MailPieceId = item.MailPieceId,
                CarrierShortName = item.CarrierShortName ?? string.Empty,
                CarrierFullName = item.CarrierFullName ?? string.Empty,
                Summary = item.Summary,
                Events = item.Events.OrderByDescending(x => DateTimeOffset.Parse(x.EventDateTime, CultureInfo.InvariantCulture)).ToList(),
                EstimatedDelivery = new EstimatedDelivery { Date = estimatedDate },
                StatusCategory = item.Summary.StatusCategory,
                LastEventCode = item.Summary.LastEventCode,
                LastEventDateTime = DateTime.TryParse(item.Summary.LastEventDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out var last) ? last : null,
                Status = StatusCodes.Status200OK.ToString(),
                GreenCredentials = item.GreenCredentials,
                Preadvice = item.Preadvice == null ? null : new Preadvice
                {
                    SenderName = item.Preadvice.SenderName,
                    SenderLogo = Senders.Any(x => x.SenderName == item.Preadvice.SenderName) ? Tracking.SenderLogoUrl(item.Preadvice.SenderName) : null
                }
            };
            if (item.DeliveryChange?.IsOpen(item) == true)
            {
                mailPiece.Links.DeliveryChangeOption = new TrackingApiReferences
                {
                    Href = new Uri(RedeliveryInflightUrl.RedeliveryOptionsAvailability(item.MailPieceId)).AbsolutePath,
                    Title = "Change delivery"
                };
            }
            return mailPiece;
        }

        /// <summary>Puts the item first in the user's history, keeping the alias it had. Called under Gate.</summary>
        public void AddToHistory(User user, string mailPieceId)
        {
            var entry = TrackingHistory.FirstOrDefault(x => x.UserGuid == user.Guid && string.Equals(x.MailPieceId, mailPieceId, StringComparison.OrdinalIgnoreCase));
            TrackingHistory.Remove(entry);
            TrackingHistory.Insert(0, new HistoryEntry { UserGuid = user.Guid, MailPieceId = mailPieceId, Alias = entry?.Alias ?? string.Empty, LastAccessed = DateTime.UtcNow });
        }
    }

    public static class Tracking
    {
        private const string Path = "/mailpieces/v2/";

        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet(Path + "senders/logos", () =>
            {
                lock (state.Gate)
                {
                    return Answer.Newtonsoft(new SenderLogoMappingModel
                    {
                        Senders = state.Senders.Select(x => new SenderLogoDetails { SenderName = x.SenderName, SenderLogoUrl = SenderLogoUrl(x.SenderName) }).ToList()
                    });
                }
            });

            app.MapGet(Path + "senders/logos/{senderName}", (string senderName) =>
            {
                lock (state.Gate)
                {
                    var sender = state.Senders.FirstOrDefault(x => string.Equals(x.SenderName, senderName, StringComparison.OrdinalIgnoreCase));
                    return sender == null ? Results.NotFound() : Results.Text(sender.LogoSvg, "image/svg+xml", Encoding.UTF8);
                }
            });

            // The events of an item; tracking it signed in puts it in the user's history.
            app.MapGet(Path + "{reference}/events", (HttpRequest request, string reference) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                var user = state.SignedInUser(request);
                lock (state.Gate)
                {
                    if (!state.Items.TryGetValue(reference, out var item))
                    {
                        return Error(StatusCodes.Status404NotFound, "E1142", "We don't have any information about " + reference.ToUpperInvariant() + " yet.");
                    }
                    if (user != null)
                    {
                        state.AddToHistory(user, item.MailPieceId);
                    }
                    return Answer.Json(new TrackingEventsApiModel { MailPieces = state.ToMailPiece(item) });
                }
            });

            // The signature taken at delivery, as SVG.
            app.MapGet(Path + "{reference}/signature", (HttpRequest request, string reference) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                lock (state.Gate)
                {
                    return state.Items.TryGetValue(reference, out var item) && !string.IsNullOrEmpty(item.SignatureSvg)
                        ? Results.Text(item.SignatureSvg, "image/svg+xml", Encoding.UTF8)
                        : Error(StatusCodes.Status404NotFound, "E1308", "There is no signature for " + reference.ToUpperInvariant() + ".");
                }
            });

            // The user's history (the same path on the protected host), or with mailPieceId the deletion of the entries it names.
            app.MapGet(Path + "user/{guid}/history/{clientId?}", (HttpRequest request, string guid, int? limit) => History(state, request, guid, limit, null));
            app.MapDelete(Path + "user/{guid}/history/{clientId?}", (HttpRequest request, string guid, string mailPieceId) => History(state, request, guid, null, mailPieceId ?? string.Empty));

            app.MapGet(Path + "summary", (HttpRequest request, string mailPieceId) => Summary(state, request, mailPieceId));
            app.MapGet(Path + "user/summary", (HttpRequest request, string mailPieceId) => Summary(state, request, mailPieceId));

            // A passport application number is known or not; its documents are given for its postcode.
            app.MapGet(Path + "torvevio/{panNumber}/validate", (HttpRequest request, string panNumber) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                lock (state.Gate)
                {
                    return FindPassport(state, panNumber) != null
                        ? Results.Text("{}", "application/json")
                        : Answer.Json(TorvevioError("E1671", "We don't recognise " + panNumber.ToUpperInvariant() + " as a passport application number."), StatusCodes.Status404NotFound);
                }
            });

            app.MapGet(Path + "torvevio/{panNumber}", (HttpRequest request, string panNumber, string postcode) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                lock (state.Gate)
                {
                    var passport = FindPassport(state, panNumber);
                    if (passport == null)
                    {
                        return Answer.Json(TorvevioError("E1671", "We don't recognise " + panNumber.ToUpperInvariant() + " as a passport application number."), StatusCodes.Status404NotFound);
                    }
                    if (!SamePostcode(postcode, passport.Postcode))
                    {
                        return Answer.Json(TorvevioError("E1671", "The postcode doesn't match the application."), StatusCodes.Status403Forbidden);
                    }
                    return Answer.Json(new TrackingTorvevioApiModel { TrackingDetails = passport.TrackingDetails.ToList() });
                }
            });

            app.MapGet(Path + "consignments/{consignmentNumber}", (HttpRequest request, string consignmentNumber) =>
            {
                if (!state.HasValidToken(request))
                {
                    return Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
                }
                lock (state.Gate)
                {
                    var consignment = state.Consignments.FirstOrDefault(x => string.Equals(x.ConsignmentNumber, consignmentNumber, StringComparison.OrdinalIgnoreCase));
                    return consignment == null
                        ? Answer.Json(new TrackingTorvevioAndPfwConsignmentsErrorModel { Errors = { new Error { Code = "E1671", Description = "We don't recognise the consignment " + consignmentNumber.ToUpperInvariant() + "." } } }, StatusCodes.Status404NotFound)
                        : Answer.Json(new TrackingTorvevioAndPfwConsignmentsApiModel { TrackingDetails = consignment.Items.ToList() });
                }
            });

            // The signed-in user's items on their way (the same list on the protected host).
            app.MapGet("/track/v2/pending/items", (HttpRequest request) => PendingItems(state, request));
            app.MapGet("/track/v2/user/pending/items", (HttpRequest request) => PendingItems(state, request));
        }

        /// <summary>Where the sender's logo is on this server, as the app asks for it on the API host.</summary>
        public static string SenderLogoUrl(string senderName)
        {
            return BaseUrl.GetSelveTorUrl() + Path + "senders/logos/" + Uri.EscapeDataString(senderName);
        }

        /// <summary>The tracking service's error body, written as its request classes read it.</summary>
        private static IResult Error(int status, string code, string description)
        {
            return Answer.Newtonsoft(new TrackingApiErrorModel
            {
                HttpCode = status.ToString(CultureInfo.InvariantCulture),
                HttpMessage = Microsoft.AspNetCore.WebUtilities.ReasonPhrases.GetReasonPhrase(status),
                Errors = { new ApiError { ErrorCode = code, ErrorDescription = description } }
            }, status);
        }

        private static TrackingTorvevioErrorModel TorvevioError(string code, string description)
        {
            return new TrackingTorvevioErrorModel { Errors = { new Error { Code = code, Description = description } } };
        }

        private static PassportApplication FindPassport(ServerState state, string panNumber)
        {
            return state.Passports.FirstOrDefault(x => string.Equals(x.PanNumber, panNumber, StringComparison.OrdinalIgnoreCase));
        }

        public static bool SamePostcode(string a, string b)
        {
            static string Plain(string postcode) => new string((postcode ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            return Plain(a) == Plain(b);
        }

        /// <summary>
        /// The user's history, most recent first, with the token of its summary; a deletion removes the entries first.
        /// Only the user the guid names may read or change it.
        /// </summary>
        private static IResult History(ServerState state, HttpRequest request, string guid, int? limit, string deleted)
        {
            var user = state.SignedInUser(request);
            if (user == null || user.Guid != guid)
            {
                return Error(StatusCodes.Status401Unauthorized, "E7", "The history belongs to another user or the sign-in has expired.");
            }
            lock (state.Gate)
            {
                // The references to delete are separated by commas; one not in the history deletes none.
                var references = deleted?.Split(',', StringSplitOptions.TrimEntries) ?? Array.Empty<string>();
                bool InHistory(HistoryEntry x, string reference) => x.UserGuid == guid && string.Equals(x.MailPieceId, reference, StringComparison.OrdinalIgnoreCase);
                var missing = references.FirstOrDefault(reference => !state.TrackingHistory.Any(x => InHistory(x, reference)));
                if (missing != null)
                {
                    return Error(StatusCodes.Status404NotFound, "E1142", missing.ToUpperInvariant() + " is not in your tracked items.");
                }
                state.TrackingHistory.RemoveAll(x => references.Any(reference => InHistory(x, reference)));

                var entries = state.TrackingHistory.Where(x => x.UserGuid == guid).Take(limit ?? 30).ToList();
                var ids = entries.Select(x => x.MailPieceId).ToList();
                var active = ids.Where(x => state.Items.TryGetValue(x, out var item) && !Library.SelveTor.Portable.Utils.TrackingHelper.IsEventDelivered(item.Summary.LastEventCode)).ToList();
                return Answer.Newtonsoft(new TrackingHistoryApiModel
                {
                    MpDetails = entries.Select(x => new TrackingHistoryMpdetail
                    {
                        MailPieceId = x.MailPieceId,
                        Alias = x.Alias ?? string.Empty,
                        LastAccessedTimestamp = new DateTimeOffset(x.LastAccessed).ToUnixTimeMilliseconds()
                    }).ToList(),
                    Jwt = NewSummaryToken(state, ids),
                    JwtActive = NewSummaryToken(state, active)
                });
            }
        }

        /// <summary>Gives out a token that names the items for a summary request. Called under Gate.</summary>
        private static string NewSummaryToken(ServerState state, List<string> ids)
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            state.SummaryTokens[token] = ids;
            return token;
        }

        /// <summary>The items that a history's token names, in its order, each with its own status.</summary>
        private static IResult Summary(ServerState state, HttpRequest request, string token)
        {
            if (!state.HasValidToken(request))
            {
                return Error(StatusCodes.Status401Unauthorized, "E7", "The access token is missing or has expired.");
            }
            lock (state.Gate)
            {
                if (token == null || !state.SummaryTokens.TryGetValue(token, out var ids))
                {
                    return Error(StatusCodes.Status400BadRequest, "E1307", "The list of items is not known.");
                }
                return Answer.Newtonsoft(new TrackingSummaryApiModel
                {
                    MailPieces = ids.Select(id => state.Items.TryGetValue(id, out var item)
                        ? state.ToMailPiece(item)
                        : new MailPieces { MailPieceId = id, Status = StatusCodes.Status404NotFound.ToString(), Error = new ErrorModel { ErrorCode = "E1142" } }).ToList()
                });
            }
        }

        /// <summary>The signed-in user's tracked items that are not delivered yet.</summary>
        private static IResult PendingItems(ServerState state, HttpRequest request)
        {
            var user = state.SignedInUser(request);
            if (user == null)
            {
                return Error(StatusCodes.Status401Unauthorized, "E7", "The sign-in has expired.");
            }
            lock (state.Gate)
            {
                var pending = state.TrackingHistory
                    .Where(x => x.UserGuid == user.Guid && state.Items.TryGetValue(x.MailPieceId, out var item) && !Library.SelveTor.Portable.Utils.TrackingHelper.IsEventDelivered(item.Summary.LastEventCode))
                    .Select(x =>
                    {
                        var mailPiece = state.ToMailPiece(state.Items[x.MailPieceId]);
                        return new MyTrackedItems.MailPieces
                        {
                            MailPieceId = mailPiece.MailPieceId,
                            Alias = x.Alias,
                            StatusCategory = mailPiece.StatusCategory,
                            EstimatedDelivery = mailPiece.EstimatedDelivery,
                            LastEventCode = mailPiece.LastEventCode,
                            LastEventDateTime = mailPiece.LastEventDateTime,
                            CarrierShortName = mailPiece.CarrierShortName
                        };
                    }).ToList();
                return Answer.Json(new MyTrackedItems.MyTrackedItemsModel { TotalRecords = pending.Count, Mailpieces = pending });
            }
        }
    }
}
