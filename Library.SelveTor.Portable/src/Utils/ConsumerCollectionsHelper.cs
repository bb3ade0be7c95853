/*
 * Builds the text and lists for a collection-booking flow: weight bands, the parcel formats
 * allowed for a chosen band, safe-place choices, formatted slot dates and times, prices, and the
 * rows of the confirmation summary. GetWeightKey and GetWeightValue map between band labels and
 * gram limits in WeightRangeList, and GetConsumerWeightList uses that limit to drop formats too
 * small for the band. The summary builders read shared state from
 * ConsumerCollectionProgressModel.Instance, so they show whatever that object holds when
 * GetSummaryConfirmationList is called. The class also builds the payment request for a booking,
 * sorts past collections by status and formats a reservation countdown.
 */
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.SharedResources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Portable.Utils
{
    public class ConsumerCollectionsHelper
    {
        /// <summary>
        /// Whether a time slot's estimated delivery window may be shown, as the slots reply gives
        /// it in edwVisibility.
        /// </summary>
        public enum EdwVisibility
        {
            Hidden = 0,
            Visible = 1
        }

        /// <summary>
        /// Format names are shown as row titles and are also what GetPackageFormatMessage compares
        /// against to pick the description, so both uses stay in step through these fields.
        /// </summary>
        private static readonly string Letter = "Letter";
        private static readonly string LargeLetter = "Large Letter";
        private static readonly string SmallParcel = "Small Parcel";
        private static readonly string MediumParcel = "Medium Parcel";
        /// <summary>
        /// Both codes are keys of SafePlaceDetailsRange; code 0 is also the key AddSafePlaceDetails
        /// looks up when the request has no safe-place details.
        /// </summary>
        public const int OtherSafePlaceKeyCode = 20010;
        public const int NoSafePlaceKeyCode = 0;

        private static readonly string PackageMaxWeightLetter = "up to 100g";
        private static readonly string PackageMaxWeightLargeLetter = "up to 750g";
        private static readonly string PackageMaxWeightSmallParcel = "up to 2kg";
        private static readonly string PackageMaxWeightMediumParcel = "up to 20kg";

        private static readonly string PackageMessageLetter = "Greetings cards, bills";
        private static readonly string PackageMessageLargeLetter = "A4 documents, certificates, magazines";
        private static readonly string PackageMessageSmallParcel = "Shoes, handbags, clothing";
        private static readonly string PackageMessageMediumParcel = "Gifts, heavy or bulky items";
        /// <summary>
        /// Starts and ends with a newline so the description, this heading and the dimensions land
        /// on three separate lines.
        /// </summary>
        private static readonly string MaxDimensions = "\nMax dimensions:\n";
        private static readonly string PackageDimensionLetter = "24cm x 16.5cm x 0.5cm";
        private static readonly string PackageDimensionLargeLetter = "35.3cm x 25cm x 2.5cm";
        private static readonly string PackageDimensionSmallParcel = "45cm x 35cm x 16cm";
        private static readonly string PackageDimensionMediumParcel = "61cm x 46cm x 46cm";



        /// <summary>
        /// Ordered lightest first, each label paired with its upper limit in grams.
        /// GetConsumerWeightList's thresholds of 100, 750 and 2000 match the Letter, Large Letter
        /// and Small Parcel maxima. Lookups in either direction need an exact match and stop at the
        /// first hit.
        /// </summary>
        private static readonly List<KeyValuePair<string, int>> WeightRangeList = new List<KeyValuePair<string, int>>
        {
            new KeyValuePair<string, int>("0 - 100 gms", 100),
            new KeyValuePair<string, int>("101 gms - 250 gms", 250),
            new KeyValuePair<string, int>("251 gms - 500 gms", 500),
            new KeyValuePair<string, int>("501 gms - 750 gms", 750),
            new KeyValuePair<string, int>("751 gms - 1 kg", 1000),
            new KeyValuePair<string, int>("1 kg - 2 kgs", 2000),
            new KeyValuePair<string, int>("2 kgs - 5 kgs", 5000),
            new KeyValuePair<string, int>("5 kgs - 10 kgs", 10000),
            new KeyValuePair<string, int>("10 kgs - 15 kgs", 15000),
            new KeyValuePair<string, int>("15 kgs - 20 kgs", 20000),
        };

        public ConsumerCollectionsHelper()
        {
        }

        /// <summary>
        /// A new dictionary is built on each call, so callers can change the one they get without
        /// affecting later calls.
        /// </summary>
        public static Dictionary<int, string> SafePlaceDetailsRange()
        {
            return new Dictionary<int, string>
            {
                { NoSafePlaceKeyCode, "No SafePlace" },
                { 20005, "Enclosed porch" },
                { 20006, "Shed" },
                { 20007, "Greenhouse" },
                { 20008, "Garage" },
                { 20009, "Outbuilding" },
                { OtherSafePlaceKeyCode, "Other" }
            };
        }

        /// <summary>
        /// Labels come back in the same lightest-first order as WeightRangeList.
        /// </summary>
        public static List<string> GetWeightRangeList()
        {
            var list = new List<string>();
            foreach (var key in WeightRangeList)
            {
                list.Add(key.Key);
            }
            return list;
        }

        /// <summary>
        /// Keeps only the formats whose maximum can hold the band's upper limit. Trace for "1 kg -
        /// 2 kgs": the value is 2000, which is not over 2000 but is over 750, so indices 1 and 0 go
        /// and Small Parcel and Medium Parcel remain. A blank or unknown label gives -1, so all
        /// four formats stay.
        /// </summary>
        public static List<ConsumerCollectionWeightModel> GetConsumerWeightList(string weightKey)
        {
            var list = new List<ConsumerCollectionWeightModel>
            {
                new ConsumerCollectionWeightModel(Letter, PackageMaxWeightLetter, GetPackageFormatMessage(Letter)),
                new ConsumerCollectionWeightModel(LargeLetter, PackageMaxWeightLargeLetter, GetPackageFormatMessage(LargeLetter)),
                new ConsumerCollectionWeightModel(SmallParcel, PackageMaxWeightSmallParcel, GetPackageFormatMessage(SmallParcel)),
                new ConsumerCollectionWeightModel(MediumParcel, PackageMaxWeightMediumParcel, GetPackageFormatMessage(MediumParcel))
            };

            var weightValue = GetWeightValue(weightKey);
            if (weightValue > 2000)
            {
                // Removal runs from the highest index down so each removal does not shift the
                // positions still to be removed.
                list.RemoveAt(2);
                list.RemoveAt(1);
                list.RemoveAt(0);
            }
            else if (weightValue > 750)
            {
                list.RemoveAt(1);
                list.RemoveAt(0);
            }
            else if (weightValue > 100)
            {
                list.RemoveAt(0);
            }

            return list;
        }

        /// <summary>
        /// Only an exact band limit matches: 250 gives "101 gms - 250 gms", while 300 or any
        /// negative value gives an empty string.
        /// </summary>
        public static string GetWeightKey(int value)
        {
            var key = string.Empty;
            if (value < 0)
            {
                return key;
            }
            foreach (var weightRange in WeightRangeList)
            {
                if (weightRange.Value == value)
                {
                    key = weightRange.Key;
                    break;
                }
            }

            return key;
        }

        /// <summary>
        /// Returns -1 for a blank label or one not in the list; the comparison is exact and
        /// case-sensitive.
        /// </summary>
        public static int GetWeightValue(string key)
        {
            var value = -1;
            if (string.IsNullOrWhiteSpace(key))
            {
                return value;
            }

            foreach (var weightRange in WeightRangeList)
            {
                if (weightRange.Key == key)
                {
                    value = weightRange.Value;
                    break;
                }
            }
            return value;
        }

        public static string GetSummaryFormattedDate(DatewiseSlot dateSlot)
        {
            // A default DateTime counts as no date and gives an empty string; otherwise the result
            // is the two-digit day and full month name, in the current culture.
            if (dateSlot != null && dateSlot?.SlotDate != default(DateTime))
            {
                return dateSlot.SlotDate.ToString("dd MMMM");
            }
            return string.Empty;
        }

        public static string GetSummaryConfirmationFormattedDate(DatewiseSlot dateSlot)
        {
            if (dateSlot != null && dateSlot?.SlotDate != default(DateTime))
            {
                // Same rule as GetSummaryFormattedDate, with the full weekday name in front.
                return dateSlot.SlotDate.ToString("dddd dd MMMM");
            }
            return string.Empty;
        }


        /// <summary>
        /// Needs both ends of the estimated window. A start of exactly "00:00" is treated as having
        /// no start, giving e.g. "by 12:00" with the StringResource.by text; otherwise e.g.
        /// "between 09:00 - 12:00". The times are compared and joined as text, not parsed.
        /// </summary>
        public static string GetFormattedTime(DatewiseSlot dateSlot)
        {
            if (dateSlot != null)
            {
                var estimatedWindowSlot = dateSlot.EstimatedWindow;

                if (estimatedWindowSlot != null && (!string.IsNullOrEmpty(estimatedWindowSlot.StartTime) && !string.IsNullOrEmpty(estimatedWindowSlot.EndTime)))
                {
                    if (estimatedWindowSlot.StartTime == "00:00")
                    {
                        return $"{StringResource.by} {estimatedWindowSlot.EndTime}";
                    }
                    return $"{StringResource.between} {estimatedWindowSlot.StartTime} - {estimatedWindowSlot.EndTime}";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the status unchanged.
        /// </summary>
        public static string GetFormattedCollectionStatus(string collectionStatus)
        {
            return collectionStatus;
        }

        public static string GetMyHistoryFormattedDate(DateTime dateTime)
        {
            return dateTime != default(DateTime) ? dateTime.ToString("dd MMMM") : string.Empty;
        }

        /// <summary>
        /// Null and zero both show StringResource.free; any other value, negative included, goes to
        /// the Utilities pound-sign formatter.
        /// </summary>
        public static string GetDisplayPrice(decimal? price)
        {
            if (!price.HasValue)
            {
                return StringResource.free;
            }

            return price == default(decimal) ? StringResource.free : Utilities.Show2DecimalPlacesIfFractionIsPresentWithPoundSign(price.Value);
        }

        /// <summary>
        /// Any name other than the four format names gives an empty string.
        /// </summary>
        private static string GetPackageFormatMessage(string packageDisplayName)
        {
            if (packageDisplayName == Letter)
            {
                return PackageMessageLetter + MaxDimensions + PackageDimensionLetter;
            }

            if (packageDisplayName == LargeLetter)
            {
                return PackageMessageLargeLetter + MaxDimensions + PackageDimensionLargeLetter;
            }

            if (packageDisplayName == SmallParcel)
            {
                return PackageMessageSmallParcel + MaxDimensions + PackageDimensionSmallParcel; ;
            }

            if (packageDisplayName == MediumParcel)
            {
                return PackageMessageMediumParcel + MaxDimensions + PackageDimensionMediumParcel;
            }

            return string.Empty;
        }

        /// <summary>
        /// The items row is always first; the address, date, safe-place and pets rows follow in
        /// that fixed order, each only when its state is present. Each action becomes that row's
        /// ClickAction, which is what runs when the row is tapped to edit.
        /// </summary>
        public static List<ConsumerCollectionSummaryItem> GetSummaryConfirmationList(Action itemsAction, Action addressAction, Action dateAction, Action safeplaceAction, Action animalHazardAction)

        {
            var summaryItems = new List<ConsumerCollectionSummaryItem>
            {
                AddItemsDetails(itemsAction)
            };

            if (ConsumerCollectionProgressModel.Instance.AddressLabel != null && !string.IsNullOrEmpty(ConsumerCollectionProgressModel.Instance.AddressLabel))
            {
                summaryItems.Add(AddAddressDetails(addressAction));
            }

            if (ConsumerCollectionProgressModel.Instance.SelectedDateSlot != null)
            {
                summaryItems.Add(AddCollectionDateDetails(dateAction));
            }

            if (ConsumerCollectionProgressModel.Instance.HasSafeplace())
            {
                summaryItems.Add(AddSafePlaceDetails(safeplaceAction));
            }

            // Reads ConsumerCollectionsRequestModel without a null check, so that model must be
            // set before this is called.
            if (!string.IsNullOrEmpty(ConsumerCollectionProgressModel.Instance.ConsumerCollectionsRequestModel.AnimalHazardDetails))
            {
                summaryItems.Add(AddAnimalHazardDetails(animalHazardAction));
            }

            return summaryItems;
        }

        /// <summary>
        /// Adds one numbered sub-item per request item, counting from 1. Every body except the last
        /// gets " \n" after its upper-cased barcode so the barcodes stack on separate lines: with
        /// three items, items 1 and 2 end in " \n" and item 3 does not. The loop needs Items to be
        /// non-null.
        /// </summary>
        private static ConsumerCollectionSummaryItem AddItemsDetails(Action action)
        {
            var count = 0;
            var consumerCollectionSummaryItem = new ConsumerCollectionSummaryItem
            {
                Title = string.Empty,
                CanEdit = true,
                ClickAction = action
            };

            foreach (var item in ConsumerCollectionProgressModel.Instance.ConsumerCollectionsRequestModel.Items)
            {
                count++;
                var multipleBarcodes = item?.ItemBarcodeId?.ToUpper() + " \n";
                consumerCollectionSummaryItem.Body.Add(new ConsumerCollectionSummarySubItem
                {
                    Title = $"{count}: {item?.CollectionTypeDescription}",
                    SubTitle = GetDisplayPrice(item?.ItemPrice),
                    Body = count < (ConsumerCollectionProgressModel.Instance.ConsumerCollectionsRequestModel?.Items?.Count ?? 0)
                        ? multipleBarcodes
                        : item?.ItemBarcodeId?.ToUpper()
                });
            }

            return consumerCollectionSummaryItem;
        }

        private static ConsumerCollectionSummaryItem AddAddressDetails(Action action)
        {
            return new ConsumerCollectionSummaryItem
            {
                Title = "From:",
                Body = new List<ConsumerCollectionSummarySubItem>
                {
                    new ConsumerCollectionSummarySubItem
                    {
                        Body = ConsumerCollectionProgressModel.Instance.AddressLabel
                    }
                },
                CanEdit = true,
                ClickAction = action
            };
        }

        private static ConsumerCollectionSummaryItem AddCollectionDateDetails(Action action)
        {
            return new ConsumerCollectionSummaryItem
            {
                Title = "On:",
                Body = new List<ConsumerCollectionSummarySubItem>
                {
                    new ConsumerCollectionSummarySubItem
                    {
                       Body = GetSummaryConfirmationFormattedDate(ConsumerCollectionProgressModel.Instance.SelectedDateSlot)
                    },
                    new ConsumerCollectionSummarySubItem
                    {
                        Body = GetFormattedTime(ConsumerCollectionProgressModel.Instance.SelectedDateSlot),
                    }
                },
                CanEdit = true,
                ClickAction = action
            };
        }

        private static ConsumerCollectionSummaryItem AddSafePlaceDetails(Action action)
        {
            return new ConsumerCollectionSummaryItem
            {
                Title = "Safeplace:",
                Body = new List<ConsumerCollectionSummarySubItem>
                {
                    new ConsumerCollectionSummarySubItem
                    {
                      // Shows the chosen safe place's LocationText, or the "No SafePlace" label
                      // from SafePlaceDetailsRange when the request has no safe-place details.
                      Body = ConsumerCollectionProgressModel.Instance.ConsumerCollectionsRequestModel.SafePlaceDetails != null
                        ? ConsumerCollectionProgressModel.Instance.ConsumerCollectionsRequestModel.SafePlaceDetails.LocationText
                        : SafePlaceDetailsRange().FirstOrDefault(x => x.Key == NoSafePlaceKeyCode).Value
                    }
                },
                CanEdit = true,
                ClickAction = action
            };
        }

        private static ConsumerCollectionSummaryItem AddAnimalHazardDetails(Action action)
        {
            return new ConsumerCollectionSummaryItem
            {
                Title = "Pets:",
                Body = new List<ConsumerCollectionSummarySubItem>
                {
                    new ConsumerCollectionSummarySubItem
                    {
                      Body = ConsumerCollectionProgressModel.Instance.ConsumerCollectionsRequestModel.AnimalHazardDetails
                    }
                },
                CanEdit = true,
                ClickAction = action
            };
        }

        /// <summary>
        /// PaymentMethod is "HostedAny" only for a price above zero; zero or a negative price gives
        /// "NoPayment". The sender name fills FirstName only, and the country is always "GBR". Both
        /// address and senderDetails must be non-null.
        /// </summary>
        public static TransactionsRequestModel CreateTransactionsRequestModel(Address address, SenderDetails senderDetails, decimal price, List<string> collectionIdentifiers)
        {
            var transactionsRequestModel = new TransactionsRequestModel
            {
                Payor = new Payor
                {
                    PaymentMethod = price > decimal.Zero ? "HostedAny" : "NoPayment",
                    Address = new TransactionAddress
                    {
                        FirstName = senderDetails.SenderName,
                        AddressLine1 = address.AddressLine1,
                        AddressLine2 = address.AddressLine2,
                        AddressLine3 = address.AddressLine3,
                        City = address.PostTown, Postcode = address.Postcode,
                        Dps = address.Dps,
                        CountryCode = "GBR"
                    },
                    EmailAddress = senderDetails.SenderEmail
                },
                CollectionIdentifiers = collectionIdentifiers
            };
            return transactionsRequestModel;
        }

        public static List<ConsumerCollectionsMyCollection> SortMyCollectionsByStatus(List<ConsumerCollectionsMyCollection> collections)
        {
            var sortingDictionary = GetMyCollectionStatusSortingDictionary();
            // Each status is lower-cased and used as a key, so a status missing from the
            // dictionary throws KeyNotFoundException and a null status throws. OrderBy is stable,
            // so collections with the same status keep their input order.
            return collections.OrderBy(c => sortingDictionary[c.CollectionStatus.ToLower()]).ToList();
        }

        /// <summary>
        /// A lower number sorts earlier, so newly placed orders come first and cancelled ones last.
        /// </summary>
        private static Dictionary<string, int> GetMyCollectionStatusSortingDictionary()
        {
            return new Dictionary<string, int>
            {
                {"orderplaced", 1 },
                {"pending", 2 },
                {"created", 3 },
                {"processing", 4 },
                {"collected", 5 },
                {"attempted", 6 },
                {"failed", 7 },
                {"notcollected", 8 },
                {"cancelled", 9 }
            };
        }

        /// <summary>
        /// Reads only the Minutes and Seconds components, not totals, so hours do not appear.
        /// Worked values: 90 seconds gives "1m 30s", 120 seconds gives "2m", 45 seconds gives
        /// "45s".
        /// </summary>
        public static string GetReservedTimeString(TimeSpan time)
        {
            if (time.Minutes > 0)
            {
                if (time.Seconds == 0)
                {
                    return $"{time.Minutes}m";
                }
                else
                {
                    return $"{time.Minutes}m {time.Seconds}s";
                }
            }
            else
            {
                return $"{time.Seconds}s";
            }
        }
    }
}
