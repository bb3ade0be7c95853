using System;
using System.Collections.Generic;
using Library.SelveTor.Portable.Interfaces.Privacy;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;

namespace Library.SelveTor.Portable.Models.SendAnItem
{
    /// <summary>
    /// One shared, process-wide model for the item being sent, filled in step by step. It holds
    /// names and addresses, so it is private data: once tracked, it is cleared when the user has
    /// been idle for ExpirationTimeMs.
    /// </summary>
    public class SendAnItemProgressModel : IPrivacyModel
    {
        /// <summary>
        /// Five minutes.
        /// </summary>
        private const int PrivateDataExpirationTimeMs = 300000;

        private static readonly object Lock = new object();
        private static volatile SendAnItemProgressModel instance;

        /// <summary>
        /// The transaction built for the created shipment and not yet paid. It is kept apart from
        /// Instance and survives Clear, so a journey started again updates that shipment instead of
        /// creating another; it is dropped once paid.
        /// </summary>
        public static TransactionsRequestModel PaymentPendingTransactionModel { get; private set; }

        public SendAnItemProgressModel()
        {
            Clear();
        }

        public event EventHandler OnDataExpired;

        /// <summary>
        /// Weight in grams.
        /// </summary>
        public int Weight { get; set; }

        public string PackageFormatDisplayName { get; set; }

        /// <summary>
        /// ISO 3 code of the destination country.
        /// </summary>
        public string CountryCode { get; set; }

        public string ShippingServiceIdentifier { get; set; }
        public string ShippingServiceDisplayName { get; set; }
        public bool ShippingServiceIsEligibleForCollection { get; set; }
        public bool IsEligibleForCollectionSafePlace { get; set; }
        public bool SignedFor { get; set; }
        public bool Tracked { get; set; }
        public bool SpecialDelivery { get; set; }
        public double TotalPrice { get; set; }
        public double Vat { get; set; }
        public double CompensationAmount { get; set; }

        /// <summary>
        /// Display text of the compensation cover; empty when the service has none.
        /// </summary>
        public string CompensationUpToAmount { get; set; }

        public AddressDetails RecipientAddressDetails { get; set; }
        public AddressDetails SenderAddressDetails { get; set; }
        public AddressDetails BillingAddressDetails { get; set; }
        public bool RecipientCompleted { get; set; }
        public bool SenderCompleted { get; set; }
        public bool BillingCompleted { get; set; }

        /// <summary>
        /// Whether the sender's address is left off the postage label.
        /// </summary>
        public bool HideInfoOnPostageLabel { get; set; }

        public string ShipmentIdentifier { get; set; }
        public string ShipmentStatus { get; set; }
        public string TransactionIdentifier { get; set; }

        /// <summary>
        /// Set when the payment succeeds, so the confirmation screen reports the transaction.
        /// </summary>
        public bool SendTransactionDataToTorvarel { get; set; }

        /// <summary>
        /// The postage label document.
        /// </summary>
        public byte[] PdfLabelBinary { get; set; }

        public static SendAnItemProgressModel Instance
        {
            get
            {
                // The lock makes sure only one instance is created, even when several threads read
                // Instance for the first time together.
                lock (Lock)
                {
                    if (instance == null)
                    {
                        instance = new SendAnItemProgressModel();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Keeps the details of the created shipment's transaction until it is paid. The address
        /// and e-mail are the sender's; a cost of zero or less needs no payment.
        /// </summary>
        public static void SetPaymentPendingRequestModel(SendAnItemAddress address, string name, string email, double cost, List<string> shipmentIdentifiers)
        {
            PaymentPendingTransactionModel = new TransactionsRequestModel
            {
                Payor = new Payor
                {
                    PaymentMethod = cost > 0 ? "HostedAny" : "NoPayment",
                    Address = new TransactionAddress
                    {
                        FirstName = name,
                        CompanyName = address?.CompanyName,
                        AddressLine1 = address?.AddressLine1,
                        AddressLine2 = address?.AddressLine2,
                        AddressLine3 = address?.AddressLine3,
                        City = address?.City,
                        County = address?.County,
                        Postcode = address?.Postcode,
                        Dps = address?.Dps,
                        CountryCode = address?.CountryCode
                    },
                    EmailAddress = email
                },
                ShipmentIdentifiers = shipmentIdentifiers
            };
        }

        public static void PendingTransactionHasBeenPaid()
        {
            PaymentPendingTransactionModel = null;
        }

        /// <summary>
        /// Empties every step in place, so subscribers to OnDataExpired stay subscribed.
        /// </summary>
        public void Clear()
        {
            Weight = 0;
            PackageFormatDisplayName = string.Empty;
            CountryCode = string.Empty;
            ShippingServiceIdentifier = string.Empty;
            ShippingServiceDisplayName = string.Empty;
            ShippingServiceIsEligibleForCollection = false;
            IsEligibleForCollectionSafePlace = false;
            SignedFor = false;
            Tracked = false;
            SpecialDelivery = false;
            TotalPrice = 0;
            Vat = 0;
            CompensationAmount = 0;
            CompensationUpToAmount = string.Empty;
            RecipientAddressDetails = new AddressDetails();
            SenderAddressDetails = new AddressDetails();
            BillingAddressDetails = new AddressDetails();
            RecipientCompleted = false;
            SenderCompleted = false;
            BillingCompleted = false;
            HideInfoOnPostageLabel = false;
            ShipmentIdentifier = string.Empty;
            ShipmentStatus = string.Empty;
            TransactionIdentifier = string.Empty;
            SendTransactionDataToTorvarel = false;
            PdfLabelBinary = null;
        }

        /// <summary>
        /// Called when the data has expired: everything is cleared and OnDataExpired is raised.
        /// </summary>
        public void ClearPrivateData()
        {
            Clear();
            OnDataExpired?.Invoke(this, EventArgs.Empty);
        }

        public int ExpirationTimeMs()
        {
            return PrivateDataExpirationTimeMs;
        }
    }
}
