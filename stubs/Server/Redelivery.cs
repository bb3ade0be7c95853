// Part of the stand-in for the app's remote services: redelivery. The web site's redelivery form (details from the
// card, when and where to redeliver, check details, confirmation) as the pages that the app's scraper reads, and the
// redelivery API's dates and schedule; both from the seed's "redelivery" cards and the post offices of the seed's
// "places" near each card's postcode. Each booking is kept with its confirmation number.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.ApiUrls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>A "Something for you" card of the seed's "redelivery": left for an item that could not be delivered.</summary>
    public sealed class RedeliveryCard
    {
        /// <summary>The card's nine-digit redelivery reference.</summary>
        public string Reference { get; set; }

        /// <summary>The item's reference, when the card gives it.</summary>
        public string ItemNumber { get; set; }

        public string Name { get; set; }

        public string Postcode { get; set; }

        /// <summary>How many items wait for the card's address.</summary>
        public int Items { get; set; } = 1;
    }

    /// <summary>The seed's "redelivery": the cards, how long items are held and how many days are offered.</summary>
    public sealed class RedeliverySettings
    {
        public int DaysHeld { get; set; } = 18;

        /// <summary>How many working days (Monday to Saturday) a redelivery may be booked on.</summary>
        public int RedeliveryDays { get; set; } = 6;

        public List<RedeliveryCard> Cards { get; set; } = new List<RedeliveryCard>();
    }

    /// <summary>A booked redelivery.</summary>
    public sealed class RedeliveryBooking
    {
        public string ConfirmationNumber { get; set; }

        public string CardReference { get; set; }

        public DateTime Date { get; set; }

        public string Address { get; set; }

        public string EmailAddress { get; set; }

        public string PhoneNumber { get; set; }
    }

    /// <summary>One filling-in of the web site's form; every page of it has a form_build_id of its own that names it.</summary>
    public sealed class RedeliveryForm
    {
        public enum FormStage { Card, WhenToDeliver, Summary, Booked }

        public FormStage Stage { get; set; }

        public RedeliveryCard Card { get; set; }

        public string Address { get; set; }

        public List<DateTime> Dates { get; set; }

        public List<OfficeLocation> Offices { get; set; }

        public DateTime Date { get; set; }

        public string RedeliveryAddress { get; set; }
    }

    public sealed partial class ServerState
    {
        public RedeliverySettings Redelivery { get; private set; }

        public List<RedeliveryBooking> RedeliveryBookings { get; } = new List<RedeliveryBooking>();

        /// <summary>The forms being filled in, by each of their form_build_ids and by their session.</summary>
        public Dictionary<string, RedeliveryForm> RedeliveryForms { get; } = new Dictionary<string, RedeliveryForm>();

        private void LoadRedelivery()
        {
            Redelivery = Seed.Read<RedeliverySettings>("redelivery") ?? new RedeliverySettings();
        }
    }

    public static class Redelivery
    {
        /// <summary>Drupal's answer to a form it does not know (or no longer holds); the app sends such a step once more.</summary>
        private const string ValidationError = "Validation error, please try again. If this error persists, please contact the site administrator.";

        private const string DateFormat = "ddd dd MMM yyyy";

        private const string SessionCookie = "SSESSredelivery";

        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet(new Uri(RedeliveryUrl.RedeliveryStep1()).AbsolutePath, () =>
            {
                lock (state.Gate)
                {
                    return CardPage(state, NewForm(), null);
                }
            });
            app.MapPost(new Uri(RedeliveryUrl.RedeliveryStep1()).AbsolutePath, async (HttpRequest request, HttpResponse response) => DetailsFromCard(state, await request.ReadFormAsync(), response));
            app.MapPost(new Uri(RedeliveryUrl.RedeliveryStep2()).AbsolutePath, async (HttpRequest request) => WhenToDeliver(state, await request.ReadFormAsync(), request.Cookies[SessionCookie]));
            app.MapPost(new Uri(RedeliveryUrl.RedeliveryStep3()).AbsolutePath, async (HttpRequest request) => CheckDetails(state, await request.ReadFormAsync()));

            app.MapGet(new Uri(RedeliveryUrl.GetRedeliveryDates("p", "d")).AbsolutePath, (HttpRequest request) => Dates(state, request));
            app.MapPost(new Uri(RedeliveryUrl.GetRedeliverySchedule()).AbsolutePath, async (HttpRequest request) => await Schedule(state, request));
        }

        // The web site's form.

        private static IResult DetailsFromCard(ServerState state, IFormCollection form, HttpResponse response)
        {
            lock (state.Gate)
            {
                var redelivery = FindForm(state, form);
                if (redelivery == null || redelivery.Stage == RedeliveryForm.FormStage.Booked)
                {
                    return CardPage(state, NewForm(), ValidationError);
                }

                var error = ReadCard(state, form, redelivery);
                if (error != null)
                {
                    return CardPage(state, redelivery, error);
                }

                redelivery.Stage = RedeliveryForm.FormStage.WhenToDeliver;
                redelivery.Dates = RedeliveryDates(state);
                redelivery.Offices = OfficesNear(state, redelivery.Card, "PO").Take(3).ToList();
                // The booking's session: the form's AJAX calls find it by its cookie.
                var session = NewId("sess-");
                state.RedeliveryForms[session] = redelivery;
                response.Cookies.Append(SessionCookie, session);
                return WhenToDeliverPage(state, redelivery, null);
            }
        }

        /// <summary>The card named by the form's postcode (and item reference, when given); the page's error when there is none.</summary>
        private static string ReadCard(ServerState state, IFormCollection form, RedeliveryForm redelivery)
        {
            var dateReceived = form["key[date_received]"].ToString();
            if (dateReceived == "earlier")
            {
                return "Items are held for " + state.Redelivery.DaysHeld + " days, so an item left earlier can no longer be redelivered.";
            }
            if (!DateTime.TryParseExact(dateReceived, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
            {
                return "Please select the date on the card.";
            }
            if (string.IsNullOrWhiteSpace(form["key[name]"]))
            {
                return "Please enter the name on the card.";
            }

            var postcode = Postcode(form["delivery_address[address][addressfield][postcode]"]);
            var cards = state.Redelivery.Cards.Where(x => Postcode(x.Postcode) == postcode).ToList();
            if (cards.Count == 0)
            {
                return "We can't find a card left at the postcode " + postcode + ". Please check the postcode of the address on the card.";
            }

            var itemNumber = form["your_item[item_number]"].ToString().Trim();
            var card = itemNumber.Length == 0 ? cards[0] : cards.FirstOrDefault(x => string.Equals(x.ItemNumber, itemNumber, StringComparison.OrdinalIgnoreCase));
            if (card == null)
            {
                return "We can't find the item reference " + itemNumber + " on a card left at " + postcode + ". Please check the reference on the card.";
            }

            if (!int.TryParse(form["your_item[number_items]"], out var items) || items < 1 || items > card.Items)
            {
                return "The card left at " + postcode + " is for " + card.Items + (card.Items == 1 ? " item." : " items.");
            }

            redelivery.Card = card;
            redelivery.Address = string.Join(", ", new[] { "company", "flat_number", "building_name", "building_number", "street", "street2", "town", "postcode" }
                .Select(x => form["delivery_address[address][addressfield][" + x + "]"].ToString().Trim())
                .Where(x => x.Length > 0)
                .Distinct());
            return null;
        }

        private static IResult WhenToDeliver(ServerState state, IFormCollection form, string session)
        {
            lock (state.Gate)
            {
                var ajax = form["js"] == "1";
                var redelivery = ajax ? (session != null && state.RedeliveryForms.TryGetValue(session, out var sessionForm) ? sessionForm : null) : FindForm(state, form);
                var ready = redelivery != null && (redelivery.Stage == RedeliveryForm.FormStage.WhenToDeliver || redelivery.Stage == RedeliveryForm.FormStage.Summary);
                if (ajax)
                {
                    // The form's AJAX call for the post offices, which names the booking by the session alone: Drupal's
                    // command list, whose insert command holds them.
                    var offices = ready
                        ? string.Concat(redelivery.Offices.Select((x, i) => "<div class=\"post-office-option\"><input type=\"radio\" name=\"post_office\" value=\"" + i + "\">"
                            + "<span class=\"post-office-name\">" + Html(x.OfficeDetails.Name) + "</span><span class=\"post-office-address\">" + Html(OfficeAddress(x)) + "</span>"
                            + "<span class=\"post-office-distance\">" + x.LocationDetails.Distance.ToString(CultureInfo.InvariantCulture) + " miles</span></div>"))
                        : "<div class=\"messages error\">" + Html(ValidationError) + "</div>";
                    var commands = new object[]
                    {
                        new { command = "settings", merge = true },
                        new { command = "insert", method = "replaceWith", selector = "#post-office-wrapper", data = "<div id=\"post-office-wrapper\">" + offices + "</div>" }
                    };
                    return Results.Text(System.Text.Json.JsonSerializer.Serialize(commands), "application/json", Encoding.UTF8);
                }
                if (!ready)
                {
                    return Page("Book a redelivery", Error(ValidationError));
                }

                var dateText = form["try_again[asap]"] == "date" ? form["try_again[preferred_date]"].ToString() : form["try_again[asap_date]"].ToString();
                if (!DateTime.TryParseExact(dateText, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) || !redelivery.Dates.Contains(date))
                {
                    return WhenToDeliverPage(state, redelivery, "Please choose a date from the list.");
                }

                string address;
                switch (form["redeliver_to_option"].ToString())
                {
                    case "original":
                        address = redelivery.Address;
                        break;
                    case "other_address":
                        var field = (string name) => form["redeliver_to[neighbour_address][address][addressfield][" + name + "]"].ToString().Trim();
                        var postcode = Postcode(field("postcode"));
                        if (field("street").Length == 0 || field("town").Length == 0 || postcode.Length < 5)
                        {
                            return WhenToDeliverPage(state, redelivery, "Please enter the street, town and postcode of the address.");
                        }
                        // A neighbour's address is in reach when it shares the outward code of the card's postcode.
                        if (postcode[..^3] != Postcode(redelivery.Card.Postcode)[..^3])
                        {
                            return WhenToDeliverPage(state, redelivery, "We can't redeliver to " + postcode + ": the address must be near the address on the card.");
                        }
                        address = string.Join(", ", new[] { "company", "flat_number", "building_name", "building_number", "street", "street2", "town", "postcode" }
                            .Select(field).Where(x => x.Length > 0).Distinct());
                        break;
                    case "post_office":
                        if (!int.TryParse(form["post_office"], out var index) || index < 0 || index >= redelivery.Offices.Count)
                        {
                            return WhenToDeliverPage(state, redelivery, "Please choose a post office.");
                        }
                        address = redelivery.Offices[index].OfficeDetails.Name + ", " + OfficeAddress(redelivery.Offices[index]);
                        break;
                    default:
                        return WhenToDeliverPage(state, redelivery, "Please choose where we should redeliver the item.");
                }

                redelivery.Stage = RedeliveryForm.FormStage.Summary;
                redelivery.Date = date;
                redelivery.RedeliveryAddress = address;
                return Page("Check details", FormBuildId(state, redelivery)
                    + "<dl><dt>Name on card</dt><dd>" + Html(redelivery.Card.Name) + "</dd><dt>Redelivery date</dt><dd>" + Html(date.ToString(DateFormat, CultureInfo.InvariantCulture))
                    + "</dd><dt>Redelivery address</dt><dd>" + Html(address) + "</dd></dl>");
            }
        }

        private static IResult CheckDetails(ServerState state, IFormCollection form)
        {
            lock (state.Gate)
            {
                var redelivery = FindForm(state, form);
                if (redelivery == null || redelivery.Stage != RedeliveryForm.FormStage.Summary)
                {
                    return Page("Book a redelivery", Error(ValidationError));
                }
                if (string.IsNullOrWhiteSpace(form["email"]) && string.IsNullOrWhiteSpace(form["phone"]))
                {
                    return Page("Check details", FormBuildId(state, redelivery) + Error("Please enter an email address or a phone number, in case of a problem."));
                }

                redelivery.Stage = RedeliveryForm.FormStage.Booked;
                var booking = Book(state, redelivery.Card, redelivery.Date, redelivery.RedeliveryAddress, form["email"], form["phone"]);
                return Page("Redelivery booked", "<p>Your redelivery is booked for " + Html(booking.Date.ToString(DateFormat, CultureInfo.InvariantCulture)) + " to " + Html(booking.Address)
                    + ".</p><p>Your customer reference number is (" + booking.ConfirmationNumber + ").</p>");
            }
        }

        private static IResult CardPage(ServerState state, RedeliveryForm redelivery, string error)
        {
            var options = new StringBuilder("<option value=\"\">Select date</option>");
            for (int i = 0; i < state.Redelivery.DaysHeld; i++)
            {
                options.Append("<option value=\"" + DateTime.Today.AddDays(-i).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\">" + DateTime.Today.AddDays(-i).ToString(DateFormat, CultureInfo.InvariantCulture) + "</option>");
            }
            options.Append("<option value=\"earlier\">" + DateTime.Today.AddDays(-state.Redelivery.DaysHeld).ToString(DateFormat, CultureInfo.InvariantCulture) + " or earlier</option>");
            return Page("Book a redelivery", (error != null ? Error(error) : string.Empty) + FormBuildId(state, redelivery)
                + "<label for=\"edit-key-date-received\">Date on card</label><select id=\"edit-key-date-received\" name=\"key[date_received]\">" + options + "</select>");
        }

        private static IResult WhenToDeliverPage(ServerState state, RedeliveryForm redelivery, string error)
        {
            var options = string.Concat(redelivery.Dates.Select(x => "<option value=\"" + x.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\">" + x.ToString(DateFormat, CultureInfo.InvariantCulture) + "</option>"));
            return Page("When would you like us to try again?", (error != null ? Error(error) : string.Empty) + FormBuildId(state, redelivery)
                + "<label for=\"edit-try-again-preferred-date\">On the date I choose</label><select id=\"edit-try-again-preferred-date\" name=\"try_again[preferred_date]\">" + options + "</select>"
                + "<div id=\"post-office-wrapper\"></div>");
        }

        private static RedeliveryForm NewForm()
        {
            return new RedeliveryForm { Stage = RedeliveryForm.FormStage.Card };
        }

        private static RedeliveryForm FindForm(ServerState state, IFormCollection form)
        {
            return state.RedeliveryForms.TryGetValue(form["form_build_id"].ToString(), out var redelivery) ? redelivery : null;
        }

        /// <summary>A new form_build_id for the form, as Drupal gives each page it builds. Called under Gate.</summary>
        private static string FormBuildId(ServerState state, RedeliveryForm redelivery)
        {
            var id = NewId("form-");
            state.RedeliveryForms[id] = redelivery;
            return "<input type=\"hidden\" name=\"form_build_id\" value=\"" + id + "\">";
        }

        private static string NewId(string prefix)
        {
            return prefix + Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
        }

        /// <summary>The form's error: the text follows its header straight away, where the scraper reads it.</summary>
        private static string Error(string message)
        {
            return "<div class=\"messages error\"><h2 class=\"form-error-header\">There is a problem</h2><p>" + Html(message) + "</p></div>";
        }

        private static IResult Page(string title, string body)
        {
            return Results.Text("<!DOCTYPE html><html><head><title>" + Html(title) + "</title></head><body><h1>" + Html(title) + "</h1><form method=\"post\">" + body + "</form></body></html>",
                "text/html", Encoding.UTF8);
        }

        /// <summary>Text as the page carries it; the scraper reads a node's text without decoding entities, so only the markup's own characters are escaped.</summary>
        private static string Html(string text) => (text ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

        // The redelivery API.

        private static IResult Dates(ServerState state, HttpRequest request)
        {
            if (!state.HasValidToken(request))
            {
                return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The request has no valid token.");
            }
            lock (state.Gate)
            {
                var card = state.Redelivery.Cards.FirstOrDefault(x => Postcode(x.Postcode) == Postcode(request.Query["postCode"]));
                if (card == null)
                {
                    return Answer.Error(StatusCodes.Status404NotFound, "E1457", "No card was left at that postcode.");
                }
                if (!IsHeld(state, request.Query["dateOnCard"]))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E1477", "Items are held for " + state.Redelivery.DaysHeld + " days.");
                }

                return Answer.Json(new RedeliveryDatesModel
                {
                    RedeliveryDates = RedeliveryDates(state).Select(x => new RedeliveryDate
                    {
                        Id = x.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        Name = x.ToString(DateFormat, CultureInfo.InvariantCulture)
                    }).ToList()
                });
            }
        }

        private static async Task<IResult> Schedule(ServerState state, HttpRequest request)
        {
            if (!state.HasValidToken(request))
            {
                return Answer.Error(StatusCodes.Status401Unauthorized, "E7", "The request has no valid token.");
            }
            using var reader = new StreamReader(request.Body, Encoding.UTF8);
            RedeliveryRequestModel body;
            try
            {
                body = Newtonsoft.Json.JsonConvert.DeserializeObject<RedeliveryRequestModel>(await reader.ReadToEndAsync());
            }
            catch (Newtonsoft.Json.JsonException)
            {
                body = null;
            }
            if (body == null)
            {
                return Answer.Error(StatusCodes.Status400BadRequest, "E1477", "The request has no readable body.");
            }

            lock (state.Gate)
            {
                var number = body.ItemNumber?.Trim() ?? string.Empty;
                var card = state.Redelivery.Cards.FirstOrDefault(x => Postcode(x.Postcode) == Postcode(body.Postcode)
                    && (x.Reference == number || string.Equals(x.ItemNumber, number, StringComparison.OrdinalIgnoreCase)));
                if (card == null)
                {
                    return Answer.Error(StatusCodes.Status404NotFound, "E1457", "No card with that reference was left at that postcode.");
                }
                if (string.IsNullOrWhiteSpace(body.Name) || !IsHeld(state, body.DateOnCard))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E1477", "The name or the date on the card is not right.");
                }

                // Without a date of the dates request, the first date on offer.
                var dates = RedeliveryDates(state);
                var date = dates[0];
                if (!string.IsNullOrEmpty(body.RedeliveryDateId))
                {
                    if (!DateTime.TryParseExact(body.RedeliveryDateId, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || !dates.Contains(date))
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E1477", "That date is not on offer.");
                    }
                }

                string address = body.RedeliveryAddress;
                if (body.RedeliveryOption >= RedeliveryWhereType.PostOfficeSelectOne)
                {
                    var office = OfficesNear(state, card, "PO").FirstOrDefault(x => x.BoxId == body.PostOfficeId);
                    if (office == null)
                    {
                        return Answer.Error(StatusCodes.Status400BadRequest, "E1477", "That post office is not near the card's address.");
                    }
                    address = office.OfficeDetails.Name + ", " + OfficeAddress(office);
                }
                else if (string.IsNullOrWhiteSpace(address))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E1477", "The request has no address to redeliver to.");
                }

                var booking = Book(state, card, date, address, body.EmailAddress, body.PhoneNumber);
                return Answer.Newtonsoft(new RedeliveryScheduleRequestModel
                {
                    RedeliveryReference = booking.ConfirmationNumber,
                    RedeliveryDate = booking.Date.ToString(DateFormat, CultureInfo.InvariantCulture)
                });
            }
        }

        // Shared by the form and the API.

        private static RedeliveryBooking Book(ServerState state, RedeliveryCard card, DateTime date, string address, string email, string phone)
        {
            var booking = new RedeliveryBooking
            {
                ConfirmationNumber = "RD" + (10000001 + state.RedeliveryBookings.Count).ToString(CultureInfo.InvariantCulture),
                CardReference = card.Reference,
                Date = date,
                Address = address,
                EmailAddress = email,
                PhoneNumber = phone
            };
            state.RedeliveryBookings.Add(booking);
            return booking;
        }

        /// <summary>The working days (Monday to Saturday) on offer, from tomorrow.</summary>
        private static List<DateTime> RedeliveryDates(ServerState state)
        {
            var dates = new List<DateTime>();
            for (var day = DateTime.Today.AddDays(1); dates.Count < state.Redelivery.RedeliveryDays; day = day.AddDays(1))
            {
                if (day.DayOfWeek != DayOfWeek.Sunday)
                {
                    dates.Add(day);
                }
            }
            return dates;
        }

        /// <summary>True for a date on the card (written as the form or the app writes it) that is still within the days held.</summary>
        private static bool IsHeld(ServerState state, string dateOnCard)
        {
            return (DateTime.TryParseExact(dateOnCard, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                    || DateTime.TryParseExact(dateOnCard, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                && date <= DateTime.Today && date > DateTime.Today.AddDays(-state.Redelivery.DaysHeld);
        }

        /// <summary>The offices of the type within reach of the card's postcode, nearest first, each with its distance in miles.</summary>
        private static IEnumerable<OfficeLocation> OfficesNear(ServerState state, RedeliveryCard card, string type)
        {
            var position = state.PositionOf(card.Postcode);
            return position == null ? Enumerable.Empty<OfficeLocation>() : state.PlacesNear(position.Value.Latitude, position.Value.Longitude, x => x.Type == type);
        }

        private static string OfficeAddress(OfficeLocation office)
        {
            var details = office.OfficeDetails;
            return string.Join(", ", new[] { details.Address1, details.Address2, details.Town, details.Postcode }.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        /// <summary>A postcode as the server compares it: capitals, no spaces.</summary>
        private static string Postcode(string postcode)
        {
            return (postcode ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
        }
    }
}
