// Part of the stand-in for the app's remote services: sending an item and paying its postage (BuyAndPrint). It gives
// the shipping services that take a weight, with their prices, keeps the shipments the app creates and updates,
// opens a transaction for them on the hosted payment page, reports the transaction's state as the page answered,
// hands out the labels (a PDF) and QR codes of paid shipments, and gives the signed-in user's sending history: the
// seed's past orders (the "sending" section) and the orders paid since.
using System.Globalization;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Network.ApiUrls.ConsumerCollections;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>The seed's "sending": the services on offer and the users' past orders.</summary>
    public sealed class SendingSeed
    {
        /// <summary>How many days a label may be posted after it is bought.</summary>
        public int LabelDays { get; set; } = 30;

        /// <summary>How many transactions a page of the sending history holds.</summary>
        public int HistoryPageSize { get; set; } = 10;

        public List<SendingService> Services { get; set; } = new List<SendingService>();

        public List<PastOrder> Orders { get; set; } = new List<PastOrder>();
    }

    /// <summary>A shipping service, the weights it takes and its package formats; ProductCode is its product on labels.</summary>
    public sealed class SendingService
    {
        public string ShippingServiceIdentifier { get; set; }

        public string ShippingServiceDisplayName { get; set; }

        public string ProductCode { get; set; }

        public string CountryIso3Code { get; set; } = "GBR";

        public int MinWeightInGrams { get; set; }

        public int MaxWeightInGrams { get; set; }

        public bool IsEligibleForCollection { get; set; }

        public bool IsEligibleForCollectionSafePlace { get; set; }

        public decimal StandardCollectionPrice { get; set; }

        public List<SendingFormat> PackageFormats { get; set; } = new List<SendingFormat>();
    }

    /// <summary>A package format of a service: its size limits, its format code on labels and its price bands.</summary>
    public sealed class SendingFormat
    {
        public string PackageFormatIdentifier { get; set; }

        public string PackageFormatDisplayName { get; set; }

        public string FormatCode { get; set; }

        public SIMaxdimensions MaxDimensions { get; set; } = new SIMaxdimensions();

        public List<SendingPrice> Prices { get; set; } = new List<SendingPrice>();

        /// <summary>The price band of the weight: the first band that takes it, or null.</summary>
        public SendingPrice PriceFor(long weightInGrams) => Prices.OrderBy(x => x.UpToGrams).FirstOrDefault(x => weightInGrams <= x.UpToGrams);
    }

    /// <summary>The price of items up to a weight.</summary>
    public sealed class SendingPrice
    {
        public int UpToGrams { get; set; }

        public double Cost { get; set; }

        public double VatCost { get; set; }

        public double CompensationAmount { get; set; }
    }

    /// <summary>A paid order of the seed: whose it is, how many days ago it was paid, and its shipments.</summary>
    public sealed class PastOrder
    {
        public string User { get; set; }

        public int DaysAgo { get; set; }

        public string TransactionIdentifier { get; set; }

        public string PaymentCode { get; set; }

        public List<StoredShipment> Shipments { get; set; } = new List<StoredShipment>();
    }

    /// <summary>A shipment the server keeps: what is sent, to whom, for how much, and once paid its numbers.</summary>
    public sealed class StoredShipment
    {
        public string ShipmentIdentifier { get; set; }

        public string ShippingServiceIdentifier { get; set; }

        public string PackageFormatIdentifier { get; set; }

        public long WeightInGrams { get; set; }

        public double Cost { get; set; }

        public double CompensationAmount { get; set; }

        public ShipmentAddress Recipient { get; set; } = new ShipmentAddress();

        public string RecipientEmail { get; set; }

        public string RecipientPhone { get; set; }

        public ShipmentAddress Sender { get; set; } = new ShipmentAddress();

        public bool HideSenderAddress { get; set; }

        public string UserGuid { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>When it was paid; null while it is not.</summary>
        public DateTime? PaidOn { get; set; }

        /// <summary>"Refunded" once the postage is given back.</summary>
        public string Status { get; set; }

        public string TrackingNumber { get; set; }

        public string IndiciaId { get; set; }
    }

    /// <summary>A transaction: the shipments (and collections) it pays for and the payment page that takes the money.</summary>
    public sealed class StoredTransaction
    {
        public string TransactionIdentifier { get; set; }

        public string PaymentCode { get; set; }

        public string PaymentId { get; set; }

        public string UserGuid { get; set; }

        public string EmailAddress { get; set; }

        public decimal Amount { get; set; }

        public DateTime CreatedOn { get; set; }

        public bool Paid { get; set; }

        public List<string> ShipmentIdentifiers { get; set; } = new List<string>();

        public List<string> CollectionIdentifiers { get; set; } = new List<string>();
    }

    public sealed partial class ServerState
    {
        public SendingSeed Sending { get; private set; }

        /// <summary>The shipments, by identifier: the seed's past ones and those the app created.</summary>
        public Dictionary<string, StoredShipment> Shipments { get; } = new Dictionary<string, StoredShipment>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The transactions, by identifier.</summary>
        public Dictionary<string, StoredTransaction> Transactions { get; } = new Dictionary<string, StoredTransaction>(StringComparer.OrdinalIgnoreCase);

        private int sendingNumber;

        private void LoadSending()
        {
            Sending = Seed.Read<SendingSeed>("sending") ?? new SendingSeed();
            foreach (var order in Sending.Orders)
            {
                var user = Users.FirstOrDefault(x => string.Equals(x.Email, order.User, StringComparison.OrdinalIgnoreCase));
                var paidOn = DateTime.Now.AddDays(-order.DaysAgo);
                foreach (var shipment in order.Shipments)
                {
                    shipment.UserGuid = user?.Guid;
                    shipment.CreatedOn = paidOn;
                    shipment.PaidOn = paidOn;
                    Shipments[shipment.ShipmentIdentifier] = shipment;
                }
                Transactions[order.TransactionIdentifier] = new StoredTransaction
                {
                    TransactionIdentifier = order.TransactionIdentifier,
                    PaymentCode = order.PaymentCode,
                    UserGuid = user?.Guid,
                    EmailAddress = user?.Email,
                    Amount = (decimal)order.Shipments.Sum(x => x.Cost),
                    CreatedOn = paidOn,
                    Paid = true,
                    ShipmentIdentifiers = order.Shipments.Select(x => x.ShipmentIdentifier).ToList()
                };
            }
        }

        /// <summary>A new number for identifiers, counted from the start. Called under Gate.</summary>
        public int NextSendingNumber() => ++sendingNumber;

        public SendingService SendingServiceOf(StoredShipment shipment) =>
            Sending.Services.FirstOrDefault(x => x.ShippingServiceIdentifier == shipment.ShippingServiceIdentifier);

        /// <summary>
        /// Marks the transaction paid once its payment page has answered AUTHORISED: its shipments get their tracking
        /// numbers and indicia and go into the user's history. Called under Gate.
        /// </summary>
        public void Settle(StoredTransaction transaction)
        {
            if (transaction.Paid || transaction.PaymentId == null || !Payments.TryGetValue(transaction.PaymentId, out var payment) || payment.Status != "AUTHORISED")
            {
                return;
            }

            transaction.Paid = true;
            foreach (var id in transaction.ShipmentIdentifiers)
            {
                var shipment = Shipments[id];
                var number = NextSendingNumber();
                shipment.PaidOn = DateTime.Now;
                shipment.IndiciaId = "SLV" + number.ToString("D8", CultureInfo.InvariantCulture);
                // Tracked services (TOLP, SD) carry a tracking number; the plain classes only their indicia.
                if (!shipment.ShippingServiceIdentifier.StartsWith("OLP", StringComparison.OrdinalIgnoreCase))
                {
                    shipment.TrackingNumber = Sending.TrackingNumber(shipment.ShippingServiceIdentifier.StartsWith("SD", StringComparison.OrdinalIgnoreCase) ? "SD" : "TT", number);
                }
            }
        }

        /// <summary>The state the app reads for a transaction: Completed once paid, else as its payment page answered.</summary>
        public string TransactionStatus(StoredTransaction transaction)
        {
            if (transaction.Paid)
            {
                return "Completed";
            }
            Payments.TryGetValue(transaction.PaymentId ?? string.Empty, out var payment);
            switch (payment?.Status)
            {
                case null:
                    return "Processing";
                case "REFUSED":
                case "CANCELLED":
                    return "PaymentCancelled";
                default:
                    return "Invalid";
            }
        }
    }

    public static class SendingSeedRules
    {
        /// <summary>
        /// An S10 item number: the prefix, eight digits of the number, its check digit and GB.
        /// </summary>
        public static string TrackingNumber(this SendingSeed seed, string prefix, int number)
        {
            var digits = (number % 100000000).ToString("D8", CultureInfo.InvariantCulture);
            int[] weights = { 8, 6, 4, 2, 3, 5, 9, 7 };
            int sum = digits.Select((c, i) => (c - '0') * weights[i]).Sum();
            int check = 11 - sum % 11;
            check = check == 10 ? 0 : check == 11 ? 5 : check;
            return prefix + digits + check + "GB";
        }

        /// <summary>
        /// The 2D barcode printed on the shipment's label, in the consumer layout the app's BarcodeHelper reads: the
        /// format, indicia, weight, price, date, product, tracking number and the two postcodes.
        /// </summary>
        public static string LabelBarcode(this StoredShipment shipment, SendingService service)
        {
            var format = service?.PackageFormats.FirstOrDefault(x => x.PackageFormatIdentifier == shipment.PackageFormatIdentifier);
            var pence = ((int)Math.Round(shipment.Cost * 100)).ToString(CultureInfo.InvariantCulture);
            return "JGB 62" + (format?.FormatCode ?? "18") + "10"
                + Field(shipment.IndiciaId, 11, '0', false)
                + Field(shipment.WeightInGrams.ToString(CultureInfo.InvariantCulture), 7, '0', true) + "G"
                + Field(pence, 5, ' ', true)
                + (shipment.PaidOn ?? shipment.CreatedOn).ToString("ddMMyy", CultureInfo.InvariantCulture)
                + Field(service?.ProductCode, 3, '0', true) + "01"
                + Field(shipment.TrackingNumber, 13, ' ', false) + "    "
                + Field(shipment.Recipient?.Postcode?.Replace(" ", string.Empty) + "1A", 9, ' ', false) + "GBR"
                + Field(shipment.Sender?.Postcode?.Replace(" ", string.Empty), 7, ' ', false) + "N";
        }

        private static string Field(string value, int length, char pad, bool padLeft)
        {
            value = (value ?? string.Empty).ToUpperInvariant();
            value = value.Length > length ? value.Substring(0, length) : value;
            return padLeft ? value.PadLeft(length, pad) : value.PadRight(length, pad);
        }
    }

    public static class Sending
    {
        public static void Map(WebApplication app, ServerState state)
        {
            var shipmentsPath = PathOf(SendAnItemUrl.GetShipmentsUrl());

            app.MapGet(PathOf(SendAnItemUrl.GetShippingServices(0)), (string country, string weight) => ShippingServices(state, country, weight));
            app.MapPost(shipmentsPath, async (HttpRequest request) => await SaveShipment(state, request, false));
            app.MapPut(shipmentsPath, async (HttpRequest request) => await SaveShipment(state, request, true));
            app.MapPost(PathOf(TransactionsUrl.Get()), async (HttpRequest request) =>
            {
                var body = await Answer.Body<TransactionsRequestModel>(request);
                return body?.ShipmentIdentifiers?.Count > 0 ? NewTransaction(state, request, body) : ConsumerCollections.Transaction(state, request, body);
            });
            app.MapGet(PathOf(SendAnItemUrl.GetShippingTransactionsIdentifier("{id}")), (string id) => TransactionState(state, id));
            app.MapGet(PathOf(SendAnItemUrl.GetShipmentLabels("{ids}")), (string ids) => Labels(state, ids));
            app.MapGet(PathOf(SendAnItemUrl.GetShipmentQRCode("{ids}")), (string ids) => QrCodes(state, ids));
            app.MapGet(shipmentsPath, (HttpRequest request, int? page) => History(state, request, page ?? 1));
        }

        /// <summary>The path of the app's address, with its {parameters} as they are written.</summary>
        private static string PathOf(string url) => Uri.UnescapeDataString(new Uri(url).AbsolutePath);

        /// <summary>The services that take the weight, each with the formats it has a price for at that weight.</summary>
        private static IResult ShippingServices(ServerState state, string country, string weight)
        {
            if (!double.TryParse(weight, NumberStyles.Float, CultureInfo.InvariantCulture, out var grams) || grams <= 0)
            {
                return Answer.Newtonsoft(new SendAnItemErrorModel { HttpCode = "400", ErrorCode = "E1453" }, StatusCodes.Status400BadRequest);
            }

            var services = new List<SIShippingservice>();
            foreach (var service in state.Sending.Services.Where(x => string.Equals(x.CountryIso3Code, country, StringComparison.OrdinalIgnoreCase)
                         && x.MinWeightInGrams <= grams && grams <= x.MaxWeightInGrams))
            {
                var formats = service.PackageFormats.Where(x => x.PriceFor((long)grams) != null).Select(x =>
                {
                    var price = x.PriceFor((long)grams);
                    return new SIPackageformat
                    {
                        PackageFormatIdentifier = x.PackageFormatIdentifier,
                        PackageFormatDisplayName = x.PackageFormatDisplayName,
                        MaxDimensions = x.MaxDimensions,
                        Costs = new List<SICost> { new SICost { Cost = price.Cost, VatCost = price.VatCost, CompensationAmount = price.CompensationAmount } }
                    };
                }).ToList();
                if (formats.Count == 0)
                {
                    continue;
                }
                services.Add(new SIShippingservice
                {
                    ShippingServiceIdentifier = service.ShippingServiceIdentifier,
                    ShippingServiceDisplayName = service.ShippingServiceDisplayName,
                    CountryIso3Code = service.CountryIso3Code,
                    MinWeightInGrams = service.MinWeightInGrams,
                    MaxWeightInGrams = service.MaxWeightInGrams,
                    IsEligibleForCollection = service.IsEligibleForCollection,
                    IsEligibleForCollectionSafePlace = service.IsEligibleForCollectionSafePlace,
                    CollectionPrice = service.StandardCollectionPrice,
                    PackageFormats = formats
                });
            }
            return Answer.Newtonsoft(new SendAnItemShippingServicesModel { ShippingServices = services });
        }

        /// <summary>
        /// Creates a shipment (POST) or changes the one named by its identifier (PUT). The price is the server's own
        /// for the service, format and weight. A shipment the request can't describe is refused with 400; an
        /// update of an unknown or paid shipment with 404.
        /// </summary>
        private static async Task<IResult> SaveShipment(ServerState state, HttpRequest request, bool update)
        {
            var shipment = (await Answer.Body<SendAnItemShipmentsRequestModel>(request))?.Shipment;
            var package = shipment?.Packages?.FirstOrDefault();
            var recipient = shipment?.Recipient?.Address;
            var sender = shipment?.Sender?.Address;
            var user = state.SignedInUser(request);

            lock (state.Gate)
            {
                var service = state.Sending.Services.FirstOrDefault(x => x.ShippingServiceIdentifier == shipment?.ShippingServiceIdentifier);
                var format = service?.PackageFormats.FirstOrDefault(x => x.PackageFormatIdentifier == package?.PackageFormatIdentifier);
                var price = format?.PriceFor(package?.WeightInGrams ?? 0);
                if (price == null || package.WeightInGrams < service.MinWeightInGrams || package.WeightInGrams > service.MaxWeightInGrams
                    || string.IsNullOrWhiteSpace(recipient?.Postcode) || string.IsNullOrWhiteSpace(recipient.AddressLine1)
                    || string.IsNullOrWhiteSpace(sender?.Postcode))
                {
                    return Results.BadRequest();
                }

                StoredShipment stored;
                if (update)
                {
                    if (!state.Shipments.TryGetValue(shipment.ShipmentIdentifier ?? string.Empty, out stored) || stored.PaidOn != null)
                    {
                        return Results.NotFound();
                    }
                }
                else
                {
                    stored = new StoredShipment
                    {
                        ShipmentIdentifier = "SHP" + state.NextSendingNumber().ToString("D8", CultureInfo.InvariantCulture),
                        CreatedOn = DateTime.Now,
                        UserGuid = user?.Guid
                    };
                    state.Shipments[stored.ShipmentIdentifier] = stored;
                }

                stored.ShippingServiceIdentifier = service.ShippingServiceIdentifier;
                stored.PackageFormatIdentifier = format.PackageFormatIdentifier;
                stored.WeightInGrams = package.WeightInGrams;
                stored.Cost = price.Cost;
                stored.CompensationAmount = price.CompensationAmount;
                stored.Recipient = AddressOf(recipient);
                stored.RecipientEmail = shipment.Recipient.EmailAddress;
                stored.RecipientPhone = shipment.Recipient.PhoneNumber;
                stored.Sender = AddressOf(sender);
                stored.HideSenderAddress = !shipment.Sender.DisplayAddressOnLabel;

                var answer = new ResponseShipment
                {
                    ShipmentIdentifier = stored.ShipmentIdentifier,
                    ShipmentReference = stored.ShipmentIdentifier,
                    SupplementaryShipmentData = new SupplementaryShipmentData
                    {
                        ShippingServiceDisplayName = service.ShippingServiceDisplayName,
                        ShippingServiceIsEligibleForCollection = service.IsEligibleForCollection,
                        ShippingServiceIsEligibleForCollectionSafePlace = service.IsEligibleForCollectionSafePlace,
                        SupplementaryPackageData = { new SupplementaryPackageData { PackageFormatDisplayName = format.PackageFormatDisplayName } }
                    }
                };
                // The update is read as one shipment (JsonConvert), the creation as a list of them (JsonHelper).
                return update
                    ? Answer.Newtonsoft(answer)
                    : Answer.Json(new SendAnItemShipmentsCreateResponseModel { Shipments = { answer } }, StatusCodes.Status201Created);
            }
        }

        private static ShipmentAddress AddressOf(SendAnItemAddress address) => new ShipmentAddress
        {
            FirstName = address.FirstName ?? string.Empty,
            LastName = address.LastName ?? string.Empty,
            CompanyName = address.CompanyName ?? string.Empty,
            AddressLine1 = address.AddressLine1 ?? string.Empty,
            AddressLine2 = address.AddressLine2 ?? string.Empty,
            AddressLine3 = address.AddressLine3 ?? string.Empty,
            City = address.City ?? string.Empty,
            Postcode = address.Postcode ?? string.Empty
        };

        /// <summary>
        /// Opens a transaction for unpaid shipments and gives the address of its payment page. Shipments that are
        /// unknown or paid already are refused (400, E1453).
        /// </summary>
        private static IResult NewTransaction(ServerState state, HttpRequest request, TransactionsRequestModel body)
        {
            var user = state.SignedInUser(request);
            string paymentCode;
            decimal amount;
            var ids = body?.ShipmentIdentifiers ?? new List<string>();

            lock (state.Gate)
            {
                var shipments = ids.Select(x => state.Shipments.GetValueOrDefault(x)).ToList();
                if (ids.Count == 0 || shipments.Any(x => x == null || x.PaidOn != null))
                {
                    return Answer.Newtonsoft(new ConsumerCollectionsErrorResponseModel<ApiError>
                    {
                        HttpCode = "400",
                        HttpMessage = "Bad Request",
                        Errors = { new ApiError { ErrorCode = "E1453", ErrorDescription = "There is no unpaid shipment to pay for." } }
                    }, StatusCodes.Status400BadRequest);
                }
                amount = (decimal)shipments.Sum(x => x.Cost);
                paymentCode = "SLV" + state.NextSendingNumber().ToString("D6", CultureInfo.InvariantCulture);
            }

            var pageUrl = state.NewHostedPayment(request, "Postage for " + ids.Count + (ids.Count == 1 ? " item" : " items"), amount);
            var transaction = new StoredTransaction
            {
                TransactionIdentifier = Guid.NewGuid().ToString(),
                PaymentCode = paymentCode,
                PaymentId = new Uri(pageUrl).Segments.Last(),
                UserGuid = user?.Guid,
                EmailAddress = body.Payor?.EmailAddress,
                Amount = amount,
                CreatedOn = DateTime.Now,
                ShipmentIdentifiers = ids.ToList(),
                CollectionIdentifiers = body.CollectionIdentifiers ?? new List<string>()
            };
            lock (state.Gate)
            {
                state.Transactions[transaction.TransactionIdentifier] = transaction;
            }
            return Answer.Newtonsoft(new TransactionsResponseModel
            {
                TransactionIdentifier = transaction.TransactionIdentifier,
                HostedPaymentUrl = pageUrl,
                PaymentCode = paymentCode
            }, StatusCodes.Status201Created);
        }

        /// <summary>The transaction with its state and its shipments; 404 for an unknown one.</summary>
        private static IResult TransactionState(ServerState state, string id)
        {
            lock (state.Gate)
            {
                if (!state.Transactions.TryGetValue(id, out var transaction) || !Guid.TryParse(transaction.TransactionIdentifier, out var guid))
                {
                    return Results.NotFound();
                }
                state.Settle(transaction);

                return Answer.Newtonsoft(new SendAnItemTransactionsIdentifierModel
                {
                    TransactionIdentifier = guid,
                    PaymentCode = transaction.PaymentCode,
                    Amount = (double)transaction.Amount,
                    Status = state.TransactionStatus(transaction),
                    NumberOfItems = transaction.ShipmentIdentifiers.Count + transaction.CollectionIdentifiers.Count,
                    TransactionCreatedDate = transaction.CreatedOn,
                    TransactionPaymentEmailAddress = transaction.EmailAddress ?? string.Empty,
                    Shipments = transaction.ShipmentIdentifiers.Select(x => ShipmentOf(state, state.Shipments[x])).ToList()
                });
            }
        }

        private static ShipmentResponseModel ShipmentOf(ServerState state, StoredShipment shipment)
        {
            var service = state.SendingServiceOf(shipment);
            return new ShipmentResponseModel
            {
                ShipmentIdentifier = shipment.ShipmentIdentifier,
                ShippingServiceIdentifier = shipment.ShippingServiceIdentifier,
                ShippingServiceDisplayName = service?.ShippingServiceDisplayName ?? string.Empty,
                ShippingServiceIsEligibleForCollection = service?.IsEligibleForCollection ?? false,
                ShippingServiceIsEligibleForCollectionSafePlace = service?.IsEligibleForCollectionSafePlace ?? false,
                Cost = shipment.Cost,
                CompensationAmount = shipment.CompensationAmount,
                CreatedOn = shipment.CreatedOn,
                PostageCreatedOn = shipment.PaidOn ?? default,
                ShipmentStatus = shipment.Status ?? (shipment.PaidOn != null ? "Paid" : "Pending"),
                Payment = new Library.SelveTor.Portable.Models.WebService.SendAnItem.Payment { Amount = shipment.PaidOn != null ? shipment.Cost : 0 },
                Packages =
                {
                    new PackageResponseModel
                    {
                        WeightInGrams = shipment.WeightInGrams,
                        PackageFormatIdentifier = shipment.PackageFormatIdentifier,
                        PostByDate = shipment.PaidOn?.Date.AddDays(state.Sending.LabelDays) ?? default,
                        TrackingNumber = shipment.TrackingNumber ?? string.Empty,
                        IndiciaId = shipment.IndiciaId ?? string.Empty,
                        TrackingNumberOrIndiciaId = shipment.TrackingNumber ?? shipment.IndiciaId ?? string.Empty
                    }
                }
            };
        }

        /// <summary>The paid shipments of the ';'-joined identifiers, or null when one is unknown or unpaid.</summary>
        private static List<StoredShipment> PaidShipments(ServerState state, string ids)
        {
            foreach (var transaction in state.Transactions.Values)
            {
                state.Settle(transaction);
            }
            var shipments = ids.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(x => state.Shipments.GetValueOrDefault(x.Trim())).ToList();
            return shipments.Count > 0 && shipments.All(x => x?.PaidOn != null) ? shipments : null;
        }

        /// <summary>The labels of paid shipments, as one PDF; 404 when a shipment is unknown or unpaid.</summary>
        private static IResult Labels(ServerState state, string ids)
        {
            lock (state.Gate)
            {
                var shipments = PaidShipments(state, ids);
                if (shipments == null)
                {
                    return Results.NotFound();
                }

                var lines = new List<string>();
                foreach (var shipment in shipments)
                {
                    var service = state.SendingServiceOf(shipment);
                    var to = shipment.Recipient;
                    lines.Add(service?.ShippingServiceDisplayName + " - " + shipment.WeightInGrams + " g - post by " + shipment.PaidOn.Value.Date.AddDays(state.Sending.LabelDays).ToString("d MMMM yyyy", CultureInfo.InvariantCulture));
                    lines.Add("To: " + string.Join(", ", new[] { to.FirstName + " " + to.LastName, to.CompanyName, to.AddressLine1, to.AddressLine2, to.AddressLine3, to.City, to.Postcode }.Where(x => !string.IsNullOrWhiteSpace(x))));
                    if (!shipment.HideSenderAddress)
                    {
                        lines.Add("From: " + string.Join(", ", new[] { shipment.Sender.AddressLine1, shipment.Sender.City, shipment.Sender.Postcode }.Where(x => !string.IsNullOrWhiteSpace(x))));
                    }
                    lines.Add("Item: " + (shipment.TrackingNumber ?? shipment.IndiciaId));
                    lines.Add("Barcode: " + shipment.LabelBarcode(service));
                    lines.Add(string.Empty);
                }
                return Results.Bytes(Documents.Pdf("Postage label", lines), "application/pdf");
            }
        }

        /// <summary>One QR code (a base64 PNG of the label's barcode) for each paid shipment; 404 as for the labels.</summary>
        private static IResult QrCodes(ServerState state, string ids)
        {
            lock (state.Gate)
            {
                var shipments = PaidShipments(state, ids);
                if (shipments == null)
                {
                    return Results.NotFound();
                }
                return Answer.Newtonsoft(new SendAnItemShipmentQRCodeModel
                {
                    Base64EncodedQrCodes = shipments.Select(x => Convert.ToBase64String(Documents.QrCodePng(x.LabelBarcode(state.SendingServiceOf(x))))).ToList()
                });
            }
        }

        /// <summary>
        /// A page of the signed-in user's paid transactions, newest first (a guest has none).
        /// </summary>
        private static IResult History(ServerState state, HttpRequest request, int page)
        {
            var user = state.SignedInUser(request);
            lock (state.Gate)
            {
                foreach (var transaction in state.Transactions.Values)
                {
                    state.Settle(transaction);
                }
                var size = Math.Max(1, state.Sending.HistoryPageSize);
                var transactions = state.Transactions.Values
                    .Where(x => x.Paid && user != null && x.UserGuid == user.Guid)
                    .OrderByDescending(x => x.CreatedOn)
                    .Skip(Math.Max(0, page - 1) * size)
                    .Take(size)
                    .Select(x => new Transaction
                    {
                        TransactionIdentifier = x.TransactionIdentifier,
                        PaymentCode = x.PaymentCode,
                        Amount = x.Amount,
                        CreatedOnLocal = x.CreatedOn,
                        TransactionPaymentEmailAddress = x.EmailAddress ?? string.Empty,
                        Shipments = x.ShipmentIdentifiers.Select(id => HistoryShipmentOf(state, state.Shipments[id])).ToList()
                    })
                    .ToList();
                return Answer.Json(transactions);
            }
        }

        private static Shipment HistoryShipmentOf(ServerState state, StoredShipment shipment)
        {
            var postBy = shipment.PaidOn.Value.Date.AddDays(state.Sending.LabelDays);
            return new Shipment
            {
                ShipmentIdentifier = shipment.ShipmentIdentifier,
                ShippingServiceIdentifier = shipment.ShippingServiceIdentifier,
                ShippingServiceName = state.SendingServiceOf(shipment)?.ShippingServiceDisplayName ?? string.Empty,
                PostageCreatedOn = shipment.PaidOn,
                ShipmentStatus = shipment.Status ?? "Paid",
                expired = DateTime.Today > postBy,
                Packages =
                {
                    new ShipmentPackage
                    {
                        WeightInGrams = shipment.WeightInGrams,
                        PostByDate = postBy,
                        TrackingNumber = shipment.TrackingNumber ?? string.Empty,
                        IndiciaId = shipment.IndiciaId ?? string.Empty,
                        PackageFormatIdentifier = shipment.PackageFormatIdentifier
                    }
                }
            };
        }
    }
}
