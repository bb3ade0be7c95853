using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.Measurements;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;
using Library.SelveTor.Portable.Utils.DropOff;

namespace Library.SelveTor.Portable.Utils
{
    public static class SendAnItemHelper
    {
        private const string MaxDimensions = "Max dimensions: ";

        /// <summary>
        /// The package formats offered before the shipping services are known, lightest first,
        /// with their maximum sizes in millimetres.
        /// </summary>
        private static readonly List<SIPackageformat> InitialPackageFormats = new List<SIPackageformat>
        {
            CreatePackageFormat("Letter", "Letter", 240, 165, 5),
            CreatePackageFormat("LargeLetter", "Large Letter", 353, 250, 25),
            CreatePackageFormat("SmallParcel", "Small Parcel", 450, 350, 160),
            CreatePackageFormat("MediumParcel", "Medium Parcel", 610, 460, 460)
        };

        /// <summary>
        /// Title and message for each shipping service. Services ending in SF and SFA share the
        /// text of their base service.
        /// </summary>
        private static readonly Dictionary<string, string> ShippingServiceMessages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "OLP1", "Aims to deliver the next working day" },
            { "OLP2", "Aims to deliver in two to three working days" },
            { "OLP1SF", "Aims to deliver the next working day, with a signature on delivery" },
            { "OLP2SF", "Aims to deliver in two to three working days, with a signature on delivery" },
            { "TOLP24", "Tracked, aims to deliver the next working day" },
            { "TOLP48", "Tracked, aims to deliver in two working days" },
            { "SDOLP1PM", "Guaranteed delivery by 1pm the next working day" }
        };

        /// <summary>
        /// The weight band label for a weight in grams. No weight gives null; a weight that is
        /// not a band's upper limit gives an empty string.
        /// </summary>
        public static string GetWeightKey(int? weight)
        {
            return weight.HasValue ? ConsumerCollectionsHelper.GetWeightKey(weight.Value) : null;
        }

        /// <summary>
        /// For example "Max dimensions: 45cm x 35cm x 16cm". An unknown format gives an empty
        /// string.
        /// </summary>
        public static string GetPackageMaxDimensionMessage(string packageFormatDisplayName)
        {
            var packageFormat = InitialPackageFormats.FirstOrDefault(x => string.Equals(x.PackageFormatDisplayName, packageFormatDisplayName, StringComparison.OrdinalIgnoreCase));
            if (packageFormat == null)
            {
                return string.Empty;
            }

            var dimensions = packageFormat.MaxDimensions;
            return MaxDimensions + ToCentimetres(dimensions.HeightInMm) + "cm x " + ToCentimetres(dimensions.WidthInMm) + "cm x " + ToCentimetres(dimensions.DepthInMm) + "cm";
        }

        /// <summary>
        /// The display name of the service when isTitle is true, else its short description.
        /// An unknown service shows its identifier as the title and no description.
        /// </summary>
        public static string GetShippingServiceDisplayTitleOrMessage(string shippingServiceIdentifier, bool isTitle)
        {
            if (string.IsNullOrWhiteSpace(shippingServiceIdentifier))
            {
                return string.Empty;
            }

            if (isTitle)
            {
                return DropOffLocationMapper.GetShippingServiceInfo(shippingServiceIdentifier)?.DisplayName ?? shippingServiceIdentifier;
            }

            var key = shippingServiceIdentifier.EndsWith("SFA", StringComparison.OrdinalIgnoreCase)
                ? shippingServiceIdentifier.Substring(0, shippingServiceIdentifier.Length - 1)
                : shippingServiceIdentifier;

            if (key.StartsWith("TOLP", StringComparison.OrdinalIgnoreCase) && key.EndsWith("SF", StringComparison.OrdinalIgnoreCase))
            {
                key = key.Substring(0, key.Length - 2);
            }

            return ShippingServiceMessages.TryGetValue(key, out var message) ? message : string.Empty;
        }

        /// <summary>
        /// Name on the first line, then each address part on its own line; blank parts are
        /// skipped.
        /// </summary>
        public static string GetFormattedAddress(SendAnItemAddressType addressType, SendAnItemProgressModel model)
        {
            var address = GetAddressDetails(addressType, model);
            if (address == null)
            {
                return string.Empty;
            }

            var name = string.Join(" ", new[] { address.FirstName, address.LastName }.Where(x => !string.IsNullOrWhiteSpace(x)));
            var lines = new[]
            {
                name,
                address.CompanyName,
                address.AddressLine1,
                address.AddressLine2,
                address.AddressLine3,
                address.City,
                address.County,
                address.Postcode
            };

            return string.Join("\n", lines.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        /// <summary>
        /// One page per distinct package format of all the services, in the order first seen.
        /// </summary>
        public static SendAnItemParcelModel GetArMeasureParcelCatalog(SendAnItemShippingServicesModel shippingServices)
        {
            var packageFormats = (shippingServices?.ShippingServices ?? new List<SIShippingservice>())
                .SelectMany(x => x.PackageFormats ?? new List<SIPackageformat>())
                .GroupBy(x => x.PackageFormatIdentifier)
                .Select(x => x.First())
                .ToList();

            return GetArMeasureParcelCatalog(packageFormats);
        }

        /// <summary>
        /// One page per package format, with its size limits and its lowest price.
        /// </summary>
        public static SendAnItemParcelModel GetArMeasureParcelCatalog(List<SIPackageformat> packageFormats)
        {
            var parcelCatalog = new SendAnItemParcelModel();

            foreach (var packageFormat in packageFormats ?? new List<SIPackageformat>())
            {
                var dimensions = packageFormat.MaxDimensions ?? new SIMaxdimensions();
                var lowestCost = packageFormat.Costs?.OrderBy(x => x.Cost).FirstOrDefault();

                parcelCatalog.Add(new ParcelPage
                {
                    PackageFormatIdentifier = packageFormat.PackageFormatIdentifier,
                    MaxLength = Distance.FromCentimeters(dimensions.HeightInMm / 10),
                    MaxWidth = Distance.FromCentimeters(dimensions.WidthInMm / 10),
                    MaxDepth = Distance.FromCentimeters(dimensions.DepthInMm / 10),
                    Caption = packageFormat.PackageFormatDisplayName,
                    Title = packageFormat.PackageFormatDisplayName,
                    Price = lowestCost == null ? string.Empty : Utilities.Show2DecimalPlacesIfFractionIsPresentWithPoundSign((decimal)lowestCost.Cost)
                });
            }

            return parcelCatalog;
        }

        /// <summary>
        /// A single service holding the standard package formats, for measuring an item before
        /// any service has been chosen.
        /// </summary>
        public static SendAnItemShippingServicesModel GetInitialPackageFormats()
        {
            return new SendAnItemShippingServicesModel
            {
                ShippingServices = new List<SIShippingservice>
                {
                    new SIShippingservice
                    {
                        PackageFormats = InitialPackageFormats.ToList()
                    }
                }
            };
        }

        /// <summary>
        /// The same rule as MyHistoryHelper.HideQRCode: the SFA services never show a QR code,
        /// and the tracked services do not for a large letter.
        /// </summary>
        public static bool HideQRCode(SendAnItemProgressModel model)
        {
            if (new List<string> { "TOLP48SFA", "TOLP24SFA" }.Any(service => service == model.ShippingServiceIdentifier))
            {
                return true;
            }

            if (GetPackageFormatIdentifier(model.PackageFormatDisplayName) != "LargeLetter") return false;

            return new List<string> { "TOLP48", "TOLP48SF", "TOLP24", "TOLP24SF" }.Any(service => service == model.ShippingServiceIdentifier);
        }

        /// <summary>
        /// Builds the shipment request from the whole progress model: the chosen service, the
        /// recipient and sender, and one package with the item's weight and format.
        /// </summary>
        public static SendAnItemShipmentsRequestModel CreateShipmentRequestModel(SendAnItemProgressModel model)
        {
            var recipient = model.RecipientAddressDetails ?? new AddressDetails();
            var sender = model.SenderAddressDetails ?? new AddressDetails();

            return new SendAnItemShipmentsRequestModel
            {
                Shipment = new ShipmentRequestModel
                {
                    ShipmentIdentifier = model.ShipmentIdentifier,
                    ShippingServiceIdentifier = model.ShippingServiceIdentifier,
                    CompensationAmount = ParseAmount(model.CompensationAmount),
                    Cost = ParseAmount(model.TotalPrice),
                    Recipient = new Recipient
                    {
                        Address = CreateAddress(recipient, model.CountryCode, null),
                        PhoneNumber = recipient.PhoneNumber,
                        EmailAddress = recipient.Email
                    },
                    Sender = new Sender
                    {
                        Address = CreateAddress(sender, null, model.HideInfoOnPostageLabel),
                        DisplayAddressOnLabel = !model.HideInfoOnPostageLabel
                    },
                    Packages = new List<PackageRequestModel>
                    {
                        new PackageRequestModel
                        {
                            WeightInGrams = model.Weight,
                            PackageFormatIdentifier = GetPackageFormatIdentifier(model.PackageFormatDisplayName)
                        }
                    }
                }
            };
        }

        private static AddressDetails GetAddressDetails(SendAnItemAddressType addressType, SendAnItemProgressModel model)
        {
            switch (addressType)
            {
                case SendAnItemAddressType.Recipient:
                    return model?.RecipientAddressDetails;
                case SendAnItemAddressType.Sender:
                    return model?.SenderAddressDetails;
                case SendAnItemAddressType.Billing:
                    return model?.BillingAddressDetails;
                default:
                    return null;
            }
        }

        private static SendAnItemAddress CreateAddress(AddressDetails details, string countryCode, bool? hideAddress)
        {
            return new SendAnItemAddress
            {
                Name = string.Join(" ", new[] { details.FirstName, details.LastName }.Where(x => !string.IsNullOrWhiteSpace(x))),
                FirstName = details.FirstName,
                LastName = details.LastName,
                CompanyName = details.CompanyName,
                AddressLine1 = details.AddressLine1,
                AddressLine2 = details.AddressLine2,
                AddressLine3 = details.AddressLine3,
                City = details.City,
                County = details.County,
                Postcode = details.Postcode,
                Dps = details.Dps,
                CountryCode = countryCode,
                HideAddress = hideAddress
            };
        }

        /// <summary>
        /// The identifier of a standard format from its display name; any other name is passed
        /// on with its spaces removed.
        /// </summary>
        private static string GetPackageFormatIdentifier(string packageFormatDisplayName)
        {
            if (string.IsNullOrWhiteSpace(packageFormatDisplayName))
            {
                return packageFormatDisplayName;
            }

            return InitialPackageFormats.FirstOrDefault(x => string.Equals(x.PackageFormatDisplayName, packageFormatDisplayName, StringComparison.OrdinalIgnoreCase))?.PackageFormatIdentifier
                   ?? packageFormatDisplayName.Replace(" ", string.Empty);
        }

        /// <summary>
        /// Reads an amount such as "£12.50" or "12.5"; anything unreadable counts as 0.
        /// </summary>
        private static double ParseAmount(string amount)
        {
            if (string.IsNullOrWhiteSpace(amount))
            {
                return 0;
            }

            return double.TryParse(amount.Replace("£", string.Empty).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        private static double ParseAmount(double amount)
        {
            return amount;
        }

        private static string ToCentimetres(double millimetres)
        {
            return (millimetres / 10).ToString("0.#", CultureInfo.InvariantCulture);
        }

        private static SIPackageformat CreatePackageFormat(string identifier, string displayName, double heightInMm, double widthInMm, double depthInMm)
        {
            return new SIPackageformat
            {
                PackageFormatIdentifier = identifier,
                PackageFormatDisplayName = displayName,
                MaxDimensions = new SIMaxdimensions
                {
                    HeightInMm = heightInMm,
                    WidthInMm = widthInMm,
                    DepthInMm = depthInMm
                }
            };
        }
    }
}
