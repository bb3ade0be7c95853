using Library.SelveTor.Portable.Models.SqlLite;
using System;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// Local store of parcel postbox drop-off records, keyed by reference number; every lookup
    /// scans all rows from GetItems.
    /// </summary>
    public class SqlParcelPostbox : SqlConnection<ParcelPostboxModel>
    {
        /// <summary>
        /// Acts as an upsert. For an existing reference, null arguments leave the stored field
        /// unchanged, so a later call can add the PDF or posting date without resending the rest.
        /// </summary>
        public void InsertEntry(string referenceNumber, string alias, string shippingServiceName, string parcelPostboxBarcode, string address, byte[] pdf, Nullable<DateTime> datePosted)
        {
            if (ItemExist(referenceNumber))
            {
                foreach (var item in GetItems())
                {
                    if (item.ReferenceNumber == referenceNumber)
                    {
                        if (alias != null)
                            item.Alias = alias;
                        if (shippingServiceName != null)
                            item.ShippingServiceName = shippingServiceName;
                        if (parcelPostboxBarcode != null)
                            item.Barcode = parcelPostboxBarcode;
                        if (address != null)
                            item.Address = address;
                        if (pdf != null)
                            item.Pdf = pdf;
                        if (datePosted != null)
                            item.DatePosted = datePosted;

                        Update(item);
                        // Only the first row with a matching reference is updated; any duplicates
                        // stay untouched.
                        break;
                    }
                }
            }
            else
            {
                Insert(new ParcelPostboxModel { ReferenceNumber = referenceNumber, Alias = alias, ShippingServiceName = shippingServiceName, Barcode = parcelPostboxBarcode, Address = address, Pdf = pdf, DatePosted = datePosted});
            }
        }

        /// <summary>
        /// Deletes every record whose reference matches no shipment tracking number in the history.
        /// An empty Shipments list deletes all records.
        /// </summary>
        public void PurgeDatabase(MyHistoryModel historyModel)
        {
            foreach (var item in GetItems().Where(x => historyModel.Shipments.All(y => x.ReferenceNumber != y.GetTrackingNumber())))
            {
                Delete(item);
            }
        }

        public ParcelPostboxModel GetModel(string referenceNumber)
        {
            foreach (var item in GetItems())
            {
                if (item.ReferenceNumber == referenceNumber)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// True only when the record exists and has a posting date; a record without a date, or no
        /// record at all, gives false.
        /// </summary>
        public bool HasAlreadyAddedProofOfPosting(string referenceNumber)
        {
            foreach (var item in GetItems())
            {
                if (item.ReferenceNumber == referenceNumber)
                {
                    return item.DatePosted != null;
                }
            }
            return false;
        }

        public string GetBarcode(string referenceNumber)
        {
            foreach (var item in GetItems())
            {
                if (item.ReferenceNumber == referenceNumber)
                {
                    return item.Barcode;
                }
            }
            // Returns an empty string rather than null when no record matches, unlike GetModel and
            // GetEpopPdf.
            return String.Empty;
        }

        public byte[] GetEpopPdf(string referenceNumber)
        {
            foreach (var item in GetItems())
            {
                if (item.ReferenceNumber == referenceNumber)
                {
                    return item.Pdf;
                }
            }

            return null;
        }

        private bool ItemExist(string referenceNumber)
        {
            foreach (var item in GetItems())
            {
                if (item.ReferenceNumber == referenceNumber)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
