using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;

namespace Library.SelveTor.Portable.Models.ConsumerCollection
{
    /// <summary>
    /// One shared, process-wide model for the collection being booked, paid for or amended. The
    /// screens read and write it through Instance.
    /// </summary>
    public class ConsumerCollectionProgressModel
    {
        private static readonly object Lock = new object();
        private static volatile ConsumerCollectionProgressModel instance;

        /// <summary>
        /// The collection as it will be sent: items, address, sender, date, safe place and pets.
        /// </summary>
        public ConsumerCollectionsRequestModel ConsumerCollectionsRequestModel { get; set; } = new ConsumerCollectionsRequestModel();

        /// <summary>
        /// The collection address as display lines separated by "\n".
        /// </summary>
        public string AddressLabel { get; set; } = string.Empty;

        /// <summary>
        /// The slots offered for the chosen address; null until they are fetched.
        /// </summary>
        public ConsumerCollectionTimeSlotsResponseModel TimeSlots { get; set; }

        /// <summary>
        /// The slot the user picked; null until then, and after an existing collection is loaded
        /// for amending.
        /// </summary>
        public DatewiseSlot SelectedDateSlot { get; set; }

        /// <summary>
        /// The barcode of the last item found on the weight screen that has not been added yet.
        /// </summary>
        public string WeightPagePreviousSuccessfulScanItemBarcodeId { get; set; }

        /// <summary>
        /// Collections are only made within the UK.
        /// </summary>
        public string CountryCode { get; } = "GBR";

        /// <summary>
        /// True when the collection is booked for an item just bought in the send-an-item journey.
        /// </summary>
        public bool IsComingFromSendAnItemJourney { get; set; }

        /// <summary>
        /// The collection created on the server and waiting for payment.
        /// </summary>
        public ConsumerCollectionsResponseModel CollectionPendingPayment { get; set; }

        /// <summary>
        /// The booked collection shown on the confirmation screen: the pending one once paid, or
        /// one loaded from the server to view or amend.
        /// </summary>
        public ConsumerCollectionsResponseModel PaidCollection { get; set; }

        public string TransactionIdentifier { get; set; }

        /// <summary>
        /// Set when a payment succeeds, so the next screen that reports transactions sends this one
        /// once and clears the flag.
        /// </summary>
        public bool SendTransactionDataToTorvarel { get; set; }

        public static ConsumerCollectionProgressModel Instance
        {
            get
            {
                // The lock makes sure only one instance is created, even when several threads read
                // Instance for the first time together.
                lock (Lock)
                {
                    if (instance == null)
                    {
                        instance = new ConsumerCollectionProgressModel();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Starts a new collection journey by swapping in an empty shared instance. References
        /// taken earlier still see the old values.
        /// </summary>
        public static void Pack()
        {
            lock (Lock)
            {
                instance = new ConsumerCollectionProgressModel();
            }
        }

        /// <summary>
        /// Sum of the item prices; zero for no items.
        /// </summary>
        public decimal GetCollectionTotalPrice()
        {
            return ConsumerCollectionsRequestModel?.Items?.Sum(x => x.ItemPrice) ?? decimal.Zero;
        }

        /// <summary>
        /// The number of items as text, e.g. "1 item" or "3 items".
        /// </summary>
        public string GetCollectionSize()
        {
            var count = ConsumerCollectionsRequestModel?.Items?.Count ?? 0;
            return count == 1 ? $"{count} item" : $"{count} items";
        }

        /// <summary>
        /// Whether a safe place can be chosen. A booked collection says so itself; a new one
        /// qualifies only when it has items and every item is eligible.
        /// </summary>
        public bool HasSafeplace()
        {
            if (PaidCollection != null)
            {
                return PaidCollection.IsCollectionSafeplaceEligible;
            }

            var items = ConsumerCollectionsRequestModel?.Items;
            return items != null && items.Count > 0 && items.All(x => x.IsEligibleForSafePlace);
        }

        /// <summary>
        /// True while the held time slot has not expired. An expiry with no time zone is taken as
        /// local time.
        /// </summary>
        public bool IsReservationTimerActive()
        {
            var expiryTime = ConsumerCollectionsRequestModel?.TimeslotReservationExpiryTime;
            return expiryTime.HasValue && expiryTime.Value.ToUniversalTime() > DateTime.UtcNow;
        }

        /// <summary>
        /// A booked collection can no longer be amended or cancelled from the start of its
        /// collection day.
        /// </summary>
        public bool HasReachedCollectionCutOffTime()
        {
            return PaidCollection != null && DateTime.Now >= PaidCollection.CollectionDateTime.Date;
        }

        /// <summary>
        /// Loads a booked collection to show it and to amend it. The request model gets copies of
        /// its values, so edits do not change the booked collection until it is sent again. No
        /// slot is selected; the date screen matches the collection time instead.
        /// </summary>
        public void PrepareCollectionEdit(ConsumerCollectionsResponseModel collection)
        {
            PaidCollection = collection;

            // Qualified, because Models.Address is a namespace.
            var address = collection.Address ?? new WebService.ConsumerCollection.Address();
            ConsumerCollectionsRequestModel = new ConsumerCollectionsRequestModel
            {
                TimeslotReservationId = collection.TimeslotReservationId,
                SenderDetails = new SenderDetails
                {
                    SenderName = collection.SenderDetails?.SenderName,
                    SenderEmail = collection.SenderDetails?.SenderEmail
                },
                Address = new WebService.ConsumerCollection.Address(address.AddressLine1, address.AddressLine2, address.AddressLine3, address.PostTown, address.Postcode, address.Dps)
                {
                    County = address.County
                },
                SafePlaceDetails = collection.SafePlaceDetails == null
                    ? null
                    : new SafePlaceDetails(collection.SafePlaceDetails.LocationText, collection.SafePlaceDetails.LocationCode),
                AnimalHazardDetails = collection.AnimalHazardDetails,
                Items = new List<Item>(collection.Items ?? new List<Item>()),
                CollectionDateTimeUTC = collection.CollectionDateTimeUTC
            };

            AddressLabel = string.Join("\n", new[] { address.AddressLine1, address.AddressLine2, address.AddressLine3, address.PostTown, address.Postcode }
                .Where(x => !string.IsNullOrWhiteSpace(x)));
            SelectedDateSlot = null;
        }

        /// <summary>
        /// The pending collection has been paid for, so it becomes the booked one.
        /// </summary>
        public void PendingCollectionHasBeenPaid()
        {
            PaidCollection = CollectionPendingPayment;
            CollectionPendingPayment = null;
        }

        /// <summary>
        /// The pending collection was cancelled, which ends the journey: the shared instance is
        /// replaced with an empty one.
        /// </summary>
        public void CollectionHasBeenCancelled()
        {
            Pack();
        }
    }
}
