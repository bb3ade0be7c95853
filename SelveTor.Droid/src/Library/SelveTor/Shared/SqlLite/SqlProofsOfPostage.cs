using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// ProofsOfPostage sqlite table
    /// </summary>
    public class SqlProofsOfPostage : SqlConnection<ProofsOfPostageModel>
    {
        /// <summary>
        /// Adds an entry to the table
        /// </summary>
        /// <param name="referenceNumber"></param>
        /// <param name="pdfBytes"></param>
        /// <param name="parcelPostBoxBarcode"></param>
        /// <param name="parcelPostBoxAddress"></param>
        public void InsertEntry(string referenceNumber, byte[] pdfBytes, string parcelPostBoxBarcode = null, string parcelPostBoxAddress = null)
        {
            // An existing reference is updated in place, so the table holds at most one row per
            // reference, matched ignoring case.
            if (ItemExists(referenceNumber, out ProofsOfPostageModel itembeingUpdated))
            {
                // A null pdfBytes keeps the stored PDF, so a later call that only changes the post
                // box details does not wipe it.
                if (pdfBytes != null)
                {
                    itembeingUpdated.PdfBytes = pdfBytes;
                }

                // Unlike the PDF, the post box fields are always overwritten, so passing null
                // clears them.
                itembeingUpdated.ParcelPostBoxBarcode = parcelPostBoxBarcode;
                itembeingUpdated.ParcelPostBoxAddress = parcelPostBoxAddress;
                Update(itembeingUpdated);
            }
            else
            {
                base.Insert(new ProofsOfPostageModel()
                {
                    ReferenceNumber = referenceNumber,
                    ParcelPostBoxAddress = parcelPostBoxAddress,
                    ParcelPostBoxBarcode= parcelPostBoxBarcode,
                    PdfBytes = pdfBytes
                });
            }
        }

        /// <summary>
        /// Gets the Epop Pdf
        /// </summary>
        /// <param name="referenceNumber"></param>
        /// <returns></returns>
        public byte[] GetEpopPdf(string referenceNumber)
        {
            // Returns null both when the reference is unknown and when the row was saved without a
            // PDF.
            return GetItem(referenceNumber)?.PdfBytes;
        }

        /// <summary>
        /// Synchronises the epops with the app gateway Epop history
        /// </summary>
        public void SynchroniseWithRmAppGatewayHistory(List<ProofsOfPostageHistoryEntryModel> gatewayItems)
        {
            // Local rows whose reference is absent from the gateway history are deleted; an empty
            // gateway list therefore empties the table.
            List<ProofsOfPostageModel> sqlLiteItems = GetItems();
            foreach (ProofsOfPostageModel sqlLiteItem in sqlLiteItems)
            {
                // Matching ignores case, the same rule GetItem uses, so a reference differing only
                // in case is kept.
                if (gatewayItems.FirstOrDefault(x => x.MailPieceId.Equals(sqlLiteItem.ReferenceNumber, System.StringComparison.OrdinalIgnoreCase)) == null)
                {
                    Delete(sqlLiteItem);
                }
            }
        }

        /// <summary>
        /// Deletes a gateway item from the sql database if it is found
        /// </summary>
        /// <param name="gatewayItem"></param>
        public void DeleteSqlLiteItem(ProofsOfPostageHistoryEntryModel gatewayItem)
        {
            // A null item or blank MailPieceId is ignored rather than looked up.
            if (gatewayItem != null &&
                !string.IsNullOrWhiteSpace(gatewayItem.MailPieceId) &&
                ItemExists(gatewayItem.MailPieceId, out ProofsOfPostageModel item))
            {
                Delete(item);
            }
        }

        /// <summary>
        /// Checks if an ItemExist with this reference number
        /// </summary>
        /// <param name="referenceNumber"></param>
        /// <returns></returns>
        bool ItemExists(string referenceNumber, out ProofsOfPostageModel item)
        {
            item = GetItem(referenceNumber);
            return item != null;
        }

        public bool ItemExists(string referenceNumber)
        {
            return GetItem(referenceNumber) != null;
        }

        /// <summary>
        /// Gets an item by reference number
        /// </summary>
        /// <param name="referenceNumber"></param>
        /// <returns></returns>
        public ProofsOfPostageModel GetItem(string referenceNumber)
        {
            // Loads every row and filters in memory, so each lookup costs a full table read.
            List<ProofsOfPostageModel> items = GetItems();
            if (items == null)
            {
                return null;
            }

            // Case-insensitive match; a row with a null ReferenceNumber would throw here.
            return items.FirstOrDefault(x => x.ReferenceNumber.Equals(referenceNumber, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
