// Part of the stand-in for the app's remote services: parcel collections. It looks up the item references that the
// seed's "collections" knows, offers collection days for an address from the day asked for, the cut-off time and the
// working days, keeps the collections booked with their ids, amends and cancels them until their collection day, lists
// a user's collections by page, and opens the transaction that pays for them, with a hosted payment page when there
// is a price; a collection is placed once it is paid for. It also takes the answers to the survey shown when a booking
// is left.
using System.Globalization;
using Library.SelveTor.Portable.Models.Survey;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;

namespace SelveTor.Server
{
    /// <summary>An item reference of the seed: what it is, and what collecting it costs.</summary>
    public sealed class CollectableItem
    {
        public string Reference { get; set; }

        /// <summary>Parcel (collected), Letter (not collected) or TestKit (a home test kit, turned away).</summary>
        public string Kind { get; set; }

        public string ProductFamilyName { get; set; }

        public string CollectionTypeDescription { get; set; }

        public decimal Price { get; set; }

        public bool IsEligibleForSafePlace { get; set; }
    }

    /// <summary>A postcode district that is collected from, and the delivery office that collects there.</summary>
    public sealed class CollectionArea
    {
        public string OutwardCode { get; set; }

        public string DeliveryOfficeId { get; set; }
    }

    /// <summary>A collection of the seed, booked before the server started, on a working day counted from today.</summary>
    public sealed class SeedCollection
    {
        public string CollectionId { get; set; }

        public string Owner { get; set; }

        public string Status { get; set; }

        public int WorkingDaysFromToday { get; set; }

        public List<string> Items { get; set; } = new List<string>();

        public string SenderName { get; set; }

        public string SenderEmail { get; set; }

        public Address Address { get; set; }
    }

    /// <summary>The seed's "collections".</summary>
    public sealed class CollectionSettings
    {
        /// <summary>Days asked for by this time are offered from the next working day, later ones from the day after.</summary>
        public TimeSpan CutOffTime { get; set; } = new TimeSpan(16, 0, 0);

        public List<DayOfWeek> WorkingDays { get; set; } = new List<DayOfWeek>();

        /// <summary>How many collection days are offered.</summary>
        public int SlotDays { get; set; } = 5;

        /// <summary>When in the day the collector comes.</summary>
        public EstimatedWindow Window { get; set; } = new EstimatedWindow();

        /// <summary>How long the days offered are held for a booking.</summary>
        public int ReservationMinutes { get; set; } = 15;

        public int MaxItems { get; set; } = 5;

        public List<CollectionArea> Areas { get; set; } = new List<CollectionArea>();

        public List<CollectableItem> Items { get; set; } = new List<CollectableItem>();

        public List<SeedCollection> Bookings { get; set; } = new List<SeedCollection>();
    }

    /// <summary>Collection days offered for an address and item count, held until they expire.</summary>
    public sealed class SlotReservation
    {
        public string PostcodeDps { get; set; }

        public int ItemCount { get; set; }

        public DateTime ExpiresUtc { get; set; }

        public List<DateTime> Days { get; set; }
    }

    /// <summary>A collection booked: its details as the app reads them, whose it is and the payment asked for it.</summary>
    public sealed class BookedCollection
    {
        public ConsumerCollectionsResponseModel Details { get; set; }

        public string OwnerGuid { get; set; }

        public string PaymentId { get; set; }
    }

    public sealed partial class ServerState
    {
        public CollectionSettings CollectionSettings { get; private set; }

        /// <summary>The collections booked, by id.</summary>
        public Dictionary<string, BookedCollection> Collections { get; } = new Dictionary<string, BookedCollection>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The days held for bookings, by token.</summary>
        public Dictionary<string, SlotReservation> SlotReservations { get; } = new Dictionary<string, SlotReservation>();

        /// <summary>The answers to the survey shown when a booking is left.</summary>
        public List<SurveyRequestModel> SurveyResponses { get; } = new List<SurveyRequestModel>();

        private int lastCollectionNumber;

        private void LoadCollections()
        {
            CollectionSettings = Seed.ReadNewtonsoft<CollectionSettings>("collections") ?? new CollectionSettings();
            var window = ConsumerCollections.WindowStart(CollectionSettings);
            foreach (var booking in CollectionSettings.Bookings)
            {
                var details = ConsumerCollections.NewDetails(this, booking.Items.Select(x => new Item { ItemBarcodeId = x }));
                details.CollectionId = booking.CollectionId;
                details.CollectionStatus = booking.Status;
                details.CreatedOn = details.LastModifiedOn = DateTime.UtcNow;
                details.SenderDetails = new SenderDetails { SenderName = booking.SenderName, SenderEmail = booking.SenderEmail };
                details.Address = booking.Address ?? new Address();
                details.CollectionDateTime = ConsumerCollections.WorkingDay(CollectionSettings, DateTime.Today, booking.WorkingDaysFromToday).Add(window);
                var owner = Users.FirstOrDefault(x => string.Equals(x.Email, booking.Owner, StringComparison.OrdinalIgnoreCase));
                Collections[booking.CollectionId] = new BookedCollection { Details = details, OwnerGuid = owner?.Guid };
                lastCollectionNumber = Math.Max(lastCollectionNumber, int.TryParse(booking.CollectionId.Substring(4), out var number) ? number : 0);
            }
        }

        /// <summary>A new collection id, four letters and ten digits as the app recognises a collection reference. Called under Gate.</summary>
        public string NewCollectionId()
        {
            return "CCAB" + (++lastCollectionNumber).ToString("D10", CultureInfo.InvariantCulture);
        }

    }

    public static class ConsumerCollections
    {
        private const string Pending = "Pending";
        private const string OrderPlaced = "OrderPlaced";
        private const string Cancelled = "Cancelled";

        public static void Map(WebApplication app, ServerState state)
        {
            var collections = new Uri(ConsumerCollectionsBookingUrl.Get()).AbsolutePath;

            app.MapPost(new Uri(ConsumerCollectionsBarcodeUrl.Get()).AbsolutePath, async (HttpRequest request) =>
                Barcode(state, (await Answer.Body<Dictionary<string, string>>(request))?.GetValueOrDefault("itemBarcodeId")));

            app.MapGet(new Uri(ConsumerCollectionsTimeSlotsUrl.Get(string.Empty, 0)).AbsolutePath, (HttpRequest request, string dps, int itemCount) =>
                TimeSlots(state, request, dps, itemCount));

            app.MapPost(collections, async (HttpRequest request) =>
                Book(state, await Answer.Body<ConsumerCollectionsRequestModel>(request), state.SignedInUser(request)));

            app.MapGet(new Uri(ConsumerCollectionsPendingUrl.Get(1, 1)).AbsolutePath, (HttpRequest request, int pageNumber, int pageSize) =>
                MyCollections(state, state.SignedInUser(request), pageNumber, pageSize));

            app.MapGet(collections + "/{id}", (string id) =>
            {
                lock (state.Gate)
                {
                    var collection = Find(state, id);
                    return collection == null ? NotFound(id) : Answer.Newtonsoft(collection.Details);
                }
            });

            app.MapPut(collections + "/{id}", async (HttpRequest request, string id) =>
                Update(state, id, await Answer.Body<ConsumerCollectionsRequestModel>(request)));

            app.MapDelete(collections + "/{id}", (string id) => Delete(state, id));

            app.MapPut(collections + "/{id}/status", async (HttpRequest request, string id) =>
                Cancel(state, id, await Answer.Body<ConsumerCollectionsCancelResponseModel>(request)));

            app.MapPost(new Uri(AbandonSurveyUrl.GetSurveyUrl()).AbsolutePath, async (HttpRequest request) =>
            {
                var answer = await Answer.Body<SurveyRequestModel>(request);
                if (answer == null || answer.SurveyOptionId < 1 || answer.SurveyOptionId > 7 || string.IsNullOrEmpty(answer.PageName))
                {
                    return Answer.Error(StatusCodes.Status400BadRequest, "E400", "A survey answer needs an option from 1 to 7 and the page it was given on.");
                }
                lock (state.Gate)
                {
                    state.SurveyResponses.Add(answer);
                }
                return Results.Ok();
            });
        }

        private static IResult Barcode(ServerState state, string reference)
        {
            reference = reference?.Trim().ToUpperInvariant();
            var item = state.CollectionSettings.Items.FirstOrDefault(x => string.Equals(x.Reference, reference, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                return Error(StatusCodes.Status400BadRequest, "E1453", "Sorry, we can't find an item with the reference " + reference + ". Please check it and try again.");
            }
            if (item.Kind == "Letter")
            {
                return Error(StatusCodes.Status400BadRequest, "E1453", "Sorry, " + reference + " is a letter, and letters can't be collected. Please post it in a postbox.");
            }

            var answer = new ConsumerCollectionsBarcodeResponseModel
            {
                ItemBarcodeId = item.Reference,
                ProductFamilyName = item.ProductFamilyName,
                ItemCollectionPrice = item.Price,
                CollectionTypeDescription = item.CollectionTypeDescription,
                IsCovidKit = item.Kind == "TestKit",
                IsEligibleForSafePlace = item.IsEligibleForSafePlace
            };
            lock (state.Gate)
            {
                // An item is collected once: one in a placed collection is not eligible again.
                answer.IsEligibleForCollection = item.Kind == "Parcel" && !IsInPlacedCollection(state, item.Reference, null);
            }
            return Answer.Newtonsoft(answer);
        }

        private static IResult TimeSlots(ServerState state, HttpRequest request, string dps, int itemCount)
        {
            var settings = state.CollectionSettings;
            var area = Area(settings, dps);
            if (area == null)
            {
                return SlotsError(StatusCodes.Status400BadRequest, "E1671", "We don't collect from " + dps + ".");
            }
            if (itemCount < 1 || itemCount > settings.MaxItems)
            {
                return SlotsError(StatusCodes.Status400BadRequest, "E1694", "A collection takes from 1 to " + settings.MaxItems + " items.");
            }

            var reservation = new SlotReservation
            {
                PostcodeDps = dps.ToUpperInvariant(),
                ItemCount = itemCount,
                ExpiresUtc = DateTime.UtcNow.AddMinutes(settings.ReservationMinutes),
                Days = SlotDays(settings, AskedAt(request))
            };
            var token = Guid.NewGuid().ToString("N");
            lock (state.Gate)
            {
                state.SlotReservations[token] = reservation;
            }

            return Answer.Newtonsoft(new ConsumerCollectionTimeSlotsResponseModel
            {
                TaskSlots = new TaskSlots
                {
                    SlotDetails = new SlotDetails
                    {
                        ItemCount = itemCount,
                        TokenIdExpiryTime = reservation.ExpiresUtc,
                        Dps = reservation.PostcodeDps,
                        DeliveryOfficeId = area.DeliveryOfficeId,
                        TimeslotReservationId = token
                    },
                    DatewiseSlots = reservation.Days.Select(x => new DatewiseSlot
                    {
                        SlotDate = x,
                        EstimatedWindow = new EstimatedWindow { EdwVisibility = 1, StartTime = settings.Window.StartTime, EndTime = settings.Window.EndTime }
                    }).ToList()
                }
            });
        }

        private static IResult Book(ServerState state, ConsumerCollectionsRequestModel body, User user)
        {
            lock (state.Gate)
            {
                var refusal = CheckItems(state, body, null) ?? CheckDetails(state, body) ?? CheckReservation(state, body);
                if (refusal != null)
                {
                    return refusal;
                }

                var details = NewDetails(state, body.Items);
                details.CollectionId = state.NewCollectionId();
                details.CollectionStatus = Pending;
                details.CreatedOn = DateTime.UtcNow;
                Amend(details, body);
                state.Collections[details.CollectionId] = new BookedCollection { Details = details, OwnerGuid = user?.Guid };
                return Answer.Newtonsoft(details);
            }
        }

        /// <summary>
        /// A collection waiting for payment may change all it holds; a placed one its address, day, safe place and pets,
        /// until its collection day. A new day or address must be one held for it.
        /// </summary>
        private static IResult Update(ServerState state, string id, ConsumerCollectionsRequestModel body)
        {
            lock (state.Gate)
            {
                var collection = Find(state, id);
                if (collection == null)
                {
                    return NotFound(id);
                }
                var details = collection.Details;
                var refusal = CheckChangeable(details, OrderPlaced, Pending) ?? CheckDetails(state, body);
                if (refusal == null && details.CollectionStatus == Pending)
                {
                    refusal = CheckItems(state, body, details.CollectionId);
                }
                if (refusal == null && (body.Address.PostcodeDps != details.Address.PostcodeDps || LocalDay(body) != details.CollectionDateTime.Date))
                {
                    refusal = CheckReservation(state, body);
                }
                if (refusal != null)
                {
                    return refusal;
                }

                if (details.CollectionStatus == Pending)
                {
                    var items = NewDetails(state, body.Items);
                    details.Items = items.Items;
                    details.IsCollectionSafeplaceEligible = items.IsCollectionSafeplaceEligible;
                }
                Amend(details, body);
                return Answer.Newtonsoft(details);
            }
        }

        /// <summary>Leaving the checkout deletes the collection that was waiting for payment; a paid one stays.</summary>
        private static IResult Delete(ServerState state, string id)
        {
            lock (state.Gate)
            {
                var collection = Find(state, id);
                if (collection == null)
                {
                    return NotFound(id);
                }
                var detail = new CancellationDetail { CollectionId = collection.Details.CollectionId, Status = collection.Details.CollectionStatus };
                if (collection.Details.CollectionStatus == Pending)
                {
                    state.Collections.Remove(collection.Details.CollectionId);
                    detail.Status = "Deleted";
                }
                else
                {
                    detail.ErrorMessage = "This collection is " + collection.Details.CollectionStatus + " and can't be deleted.";
                }
                return Answer.Newtonsoft(new ConsumerCollectionsDeleteResponseModel { CancellationDetails = new List<CancellationDetail> { detail } });
            }
        }

        private static IResult Cancel(ServerState state, string id, ConsumerCollectionsCancelResponseModel body)
        {
            lock (state.Gate)
            {
                var collection = Find(state, id);
                if (collection == null)
                {
                    return NotFound(id);
                }
                if (body?.Status != Cancelled)
                {
                    return Error(StatusCodes.Status400BadRequest, "E1400", "A collection's status can only be set to " + Cancelled + ".");
                }
                var refusal = CheckChangeable(collection.Details, OrderPlaced);
                if (refusal != null)
                {
                    return refusal;
                }
                collection.Details.CollectionStatus = Cancelled;
                collection.Details.LastModifiedOn = DateTime.UtcNow;
                return Answer.Newtonsoft(new ConsumerCollectionsCancelResponseModel { Status = Cancelled });
            }
        }

        /// <summary>The user's collections, the latest day first, but those still waiting for payment.</summary>
        private static IResult MyCollections(ServerState state, User user, int pageNumber, int pageSize)
        {
            if (user == null)
            {
                return Error(StatusCodes.Status401Unauthorized, "E1401", "A user's collections are listed for the user signed in.");
            }
            if (pageNumber < 1 || pageSize < 1)
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "Pages are numbered from 1 and hold at least one collection.");
            }

            lock (state.Gate)
            {
                var mine = state.Collections.Values.Where(x => x.OwnerGuid == user.Guid).Select(x => Placed(state, x).Details)
                    .Where(x => x.CollectionStatus != Pending).OrderByDescending(x => x.CollectionDateTimeUTC).ToList();
                var page = new ConsumerCollectionsMyCollectionsResponseModel
                {
                    TotalCollections = mine.Count,
                    TotalPages = (mine.Count + pageSize - 1) / pageSize,
                    Page = pageNumber
                };
                page.Collections.AddRange(mine.Skip((pageNumber - 1) * pageSize).Take(pageSize)
                    .Select(x => JsonConvert.DeserializeObject<ConsumerCollectionsMyCollection>(JsonConvert.SerializeObject(x))));
                return Answer.Newtonsoft(page);
            }
        }

        /// <summary>
        /// Opens the transaction for collections waiting for payment: one with a price gets a hosted payment page, a free
        /// one is placed at once.
        /// </summary>
        /// <summary>A transaction that pays for collections only (the sending service takes those with shipments).</summary>
        internal static IResult Transaction(ServerState state, HttpRequest request, TransactionsRequestModel body)
        {
            if (body?.Payor == null || body.CollectionIdentifiers == null || body.CollectionIdentifiers.Count == 0)
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "A transaction needs a payor and the collections it pays for.");
            }
            if (body.ShipmentIdentifiers != null && body.ShipmentIdentifiers.Count > 0)
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "Shipments are not paid for here.");
            }
            if (string.IsNullOrWhiteSpace(body.Payor.EmailAddress) || !body.Payor.EmailAddress.Contains('@'))
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "The payor's e-mail address is needed for the confirmation.");
            }

            List<BookedCollection> paidFor;
            lock (state.Gate)
            {
                paidFor = body.CollectionIdentifiers.Select(x => Find(state, x)).ToList();
                var unknown = body.CollectionIdentifiers.Where((x, i) => paidFor[i] == null).FirstOrDefault();
                if (unknown != null)
                {
                    return NotFound(unknown);
                }
                if (paidFor.Any(x => x.Details.CollectionStatus != Pending))
                {
                    return Error(StatusCodes.Status400BadRequest, "E1400", "Only collections waiting for payment can be paid for.");
                }
            }

            var amount = paidFor.Sum(x => x.Details.Items.Sum(i => i.ItemPrice));
            var method = amount > 0 ? "HostedAny" : "NoPayment";
            if (body.Payor.PaymentMethod != method)
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "A payment of " + amount.ToString("0.00", CultureInfo.InvariantCulture) + " is paid by " + method + ".");
            }

            var transaction = new TransactionsResponseModel
            {
                TransactionIdentifier = Guid.NewGuid().ToString("N").ToUpperInvariant(),
                PaymentCode = method
            };
            if (amount > 0)
            {
                transaction.HostedPaymentUrl = state.NewHostedPayment(request, "Collection " + string.Join(", ", body.CollectionIdentifiers), amount);
            }
            var paymentId = transaction.HostedPaymentUrl == null ? null : new Uri(transaction.HostedPaymentUrl).Segments.Last();

            lock (state.Gate)
            {
                foreach (var collection in paidFor)
                {
                    collection.Details.SenderDetails.SenderEmail = body.Payor.EmailAddress;
                    collection.PaymentId = paymentId;
                    if (amount == 0)
                    {
                        collection.Details.CollectionStatus = OrderPlaced;
                    }
                }
            }
            return Answer.Newtonsoft(transaction);
        }

        /// <summary>The collection's details with the seed's items of the references given; unknown ones are left out.</summary>
        internal static ConsumerCollectionsResponseModel NewDetails(ServerState state, IEnumerable<Item> items)
        {
            var details = new ConsumerCollectionsResponseModel();
            foreach (var asked in items ?? Enumerable.Empty<Item>())
            {
                if (IsShipment(asked))
                {
                    details.Items.Add(new Item
                    {
                        ItemReference = asked.ItemReference,
                        ItemPrice = asked.ItemPrice,
                        PackageFormatIdentifier = asked.PackageFormatIdentifier,
                        ItemServiceName = asked.ItemServiceName,
                        CollectionTypeDescription = asked.CollectionTypeDescription,
                        IsEligibleForSafePlace = asked.IsEligibleForSafePlace,
                        WeightInGrams = asked.WeightInGrams
                    });
                    continue;
                }
                var item = state.CollectionSettings.Items.FirstOrDefault(x => string.Equals(x.Reference, asked?.ItemBarcodeId?.Trim(), StringComparison.OrdinalIgnoreCase));
                if (item != null)
                {
                    details.Items.Add(new Item(item.Reference, item.Price, asked.PackageFormatIdentifier ?? string.Empty, item.ProductFamilyName, item.CollectionTypeDescription, item.IsEligibleForSafePlace)
                    {
                        WeightInGrams = asked.WeightInGrams
                    });
                }
            }
            details.IsCollectionSafeplaceEligible = details.Items.Count > 0 && details.Items.All(x => x.IsEligibleForSafePlace);
            return details;
        }

        /// <summary>The collection of the id, placed if its payment has been taken since; null when there is none. Called under Gate.</summary>
        private static BookedCollection Find(ServerState state, string id)
        {
            return id != null && state.Collections.TryGetValue(id.Trim(), out var collection) ? Placed(state, collection) : null;
        }

        private static BookedCollection Placed(ServerState state, BookedCollection collection)
        {
            if (collection.Details.CollectionStatus == Pending && collection.PaymentId != null
                && state.Payments.TryGetValue(collection.PaymentId, out var payment) && payment.Status == "AUTHORISED")
            {
                collection.Details.CollectionStatus = OrderPlaced;
                collection.Details.LastModifiedOn = DateTime.UtcNow;
            }
            return collection;
        }

        private static bool IsInPlacedCollection(ServerState state, string reference, string exceptId)
        {
            return state.Collections.Values.Select(x => Placed(state, x).Details)
                .Any(x => x.CollectionId != exceptId && x.CollectionStatus == OrderPlaced && x.Items.Any(i => i.ItemBarcodeId == reference));
        }

        /// <summary>
        /// An item of a shipment just bought in the send journey, known by the shipment's identifier; the send journey's
        /// service keeps the shipment and prices its collection.
        /// </summary>
        private static bool IsShipment(Item item)
        {
            return item != null && string.IsNullOrWhiteSpace(item.ItemBarcodeId) && !string.IsNullOrWhiteSpace(item.ItemReference);
        }

        /// <summary>The items must be known parcels that no other placed collection holds, and no more than the most.</summary>
        private static IResult CheckItems(ServerState state, ConsumerCollectionsRequestModel body, string collectionId)
        {
            var references = body?.Items?.Select(x => IsShipment(x) ? x.ItemReference : x?.ItemBarcodeId?.Trim().ToUpperInvariant()).ToList() ?? new List<string>();
            if (references.Count == 0 || references.Count > state.CollectionSettings.MaxItems || references.Distinct().Count() != references.Count)
            {
                return Error(StatusCodes.Status400BadRequest, "E1694", "A collection takes from 1 to " + state.CollectionSettings.MaxItems + " different items.");
            }
            foreach (var reference in body.Items.Where(x => !IsShipment(x)).Select(x => x?.ItemBarcodeId?.Trim().ToUpperInvariant()))
            {
                var item = state.CollectionSettings.Items.FirstOrDefault(x => x.Reference == reference);
                if (item?.Kind != "Parcel" || IsInPlacedCollection(state, reference, collectionId))
                {
                    return Error(StatusCodes.Status400BadRequest, "E1400", "The item " + reference + " can't be collected.");
                }
            }
            return null;
        }

        /// <summary>A sender, an address that is collected from, and a safe place only where every item may be left in one.</summary>
        private static IResult CheckDetails(ServerState state, ConsumerCollectionsRequestModel body)
        {
            if (body == null || string.IsNullOrWhiteSpace(body.SenderDetails?.SenderName))
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "A collection needs the sender's name.");
            }
            if (body.Address == null || string.IsNullOrEmpty(body.Address.AddressLine1) || Area(state.CollectionSettings, body.Address.PostcodeDps) == null)
            {
                return Error(StatusCodes.Status400BadRequest, "E1453", "We don't collect from that address.");
            }
            if (body.SafePlaceDetails != null && (!body.SafePlaceDetails.HasCorrectValue() || !NewDetails(state, body.Items).IsCollectionSafeplaceEligible))
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "That safe place can't be used for these items.");
            }
            return null;
        }

        /// <summary>The day must be one of those held for the address under the booking's token, before the hold expires.</summary>
        private static IResult CheckReservation(ServerState state, ConsumerCollectionsRequestModel body)
        {
            if (body.TimeslotReservationId == null || !state.SlotReservations.TryGetValue(body.TimeslotReservationId, out var reservation)
                || reservation.ExpiresUtc <= DateTime.UtcNow || reservation.PostcodeDps != body.Address.PostcodeDps.ToUpperInvariant())
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "The collection days held for this address have expired.");
            }
            if (!reservation.Days.Contains(LocalDay(body)))
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "That day is not one of the collection days offered.");
            }
            return null;
        }

        /// <summary>The collection must be in one of the statuses given, and its collection day not yet begun.</summary>
        private static IResult CheckChangeable(ConsumerCollectionsResponseModel details, params string[] statuses)
        {
            if (!statuses.Contains(details.CollectionStatus))
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "This collection is " + details.CollectionStatus + " and can't be changed.");
            }
            if (DateTime.Now >= details.CollectionDateTime.Date)
            {
                return Error(StatusCodes.Status400BadRequest, "E1400", "A collection can't be changed on its collection day.");
            }
            return null;
        }

        private static void Amend(ConsumerCollectionsResponseModel details, ConsumerCollectionsRequestModel body)
        {
            details.TimeslotReservationId = body.TimeslotReservationId;
            details.SenderDetails = new SenderDetails { SenderName = body.SenderDetails.SenderName.Trim(), SenderEmail = body.SenderDetails.SenderEmail ?? details.SenderDetails?.SenderEmail };
            details.Address = body.Address;
            details.SafePlaceDetails = body.SafePlaceDetails;
            details.AnimalHazardDetails = string.IsNullOrWhiteSpace(body.AnimalHazardDetails) ? null : body.AnimalHazardDetails.Trim();
            details.CollectionDateTimeUTC = DateTime.SpecifyKind(body.CollectionDateTimeUTC, DateTimeKind.Utc);
            details.LastModifiedOn = DateTime.UtcNow;
        }

        /// <summary>The collection day asked for, in this machine's time.</summary>
        private static DateTime LocalDay(ConsumerCollectionsRequestModel body)
        {
            return DateTime.SpecifyKind(body.CollectionDateTimeUTC, DateTimeKind.Utc).ToLocalTime().Date;
        }

        /// <summary>The area of a postcode and delivery point ("SW1A1AA1A"): its postcode without the last three characters.</summary>
        private static CollectionArea Area(CollectionSettings settings, string postcodeDps)
        {
            var text = postcodeDps?.Replace(" ", string.Empty).ToUpperInvariant() ?? string.Empty;
            // A delivery point suffix is a digit and a letter; an inward code a digit and two letters.
            if (text.Length < 7)
            {
                return null;
            }
            var postcode = text.Substring(0, text.Length - 2);
            var outward = postcode.Substring(0, postcode.Length - 3);
            return settings.Areas.FirstOrDefault(x => string.Equals(x.OutwardCode, outward, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>When the slots were asked for: the request's date-time header if it reads as a time, else now.</summary>
        private static DateTime AskedAt(HttpRequest request)
        {
            var header = request.Headers["x-rmg-date-time"].ToString();
            return DateTime.TryParse(header, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out var askedAt) ? askedAt : DateTime.Now;
        }

        /// <summary>
        /// The days offered: the next working day when asked for by the cut-off time, else the working day after, and the
        /// working days that follow.
        /// </summary>
        internal static List<DateTime> SlotDays(CollectionSettings settings, DateTime askedAt)
        {
            var first = WorkingDay(settings, askedAt.Date, askedAt.TimeOfDay < settings.CutOffTime ? 1 : 2);
            return Enumerable.Range(0, settings.SlotDays).Select(x => WorkingDay(settings, first, x)).ToList();
        }

        /// <summary>The working day so many working days after the day (before it, for a negative count); 0 is the day itself.</summary>
        internal static DateTime WorkingDay(CollectionSettings settings, DateTime day, int count)
        {
            day = DateTime.SpecifyKind(day.Date, DateTimeKind.Unspecified);
            var step = count < 0 ? -1 : 1;
            for (int i = 0; i != count; i += step)
            {
                do
                {
                    day = day.AddDays(step);
                }
                while (!settings.WorkingDays.Contains(day.DayOfWeek));
            }
            return day;
        }

        internal static TimeSpan WindowStart(CollectionSettings settings)
        {
            return TimeSpan.TryParse(settings.Window.StartTime, CultureInfo.InvariantCulture, out var start) ? start : TimeSpan.Zero;
        }

        private static IResult NotFound(string id)
        {
            return Error(StatusCodes.Status404NotFound, "E1723", "There is no collection " + id + ".");
        }

        /// <summary>The error body that the collections' request classes read: its first error's code.</summary>
        private static IResult Error(int status, string code, string description)
        {
            return Error(status, new ApiError { ErrorCode = code, ErrorDescription = description });
        }

        /// <summary>The time slots' error body, whose errors have names of their own.</summary>
        private static IResult SlotsError(int status, string code, string description)
        {
            return Error(status, new ConsumerCollectionsTimeSlotsApiError { ErrorCode = code, ErrorDescription = description });
        }

        private static IResult Error<TError>(int status, TError error)
        {
            return Answer.Newtonsoft(new ConsumerCollectionsErrorResponseModel<TError>
            {
                HttpCode = status.ToString(CultureInfo.InvariantCulture),
                HttpMessage = ReasonPhrases.GetReasonPhrase(status),
                Errors = { error }
            }, status);
        }
    }
}
