/*
 * Keeps a small local table of reference numbers that had no tracking available, each with its
 * error code and creation time, and turns those rows into MailPieces objects. InsertEntry first
 * purges rows older than the expiry window, then skips references already stored, and after
 * inserting trims the table back to its size limit by dropping the oldest row. The other methods
 * read, delete or rename rows by reference, all through the inherited GetItems, Insert, Update and
 * Delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
    using Library.SelveTor.Portable.Models.WebService;
    using Library.SelveTor.Portable.Models.SqlLite;

    /// <summary>
    /// SqlNoTrackingAvailable table 
    /// </summary>
    public class SqlNoTrackingAvailable : SqlConnection<NoTrackingAvailableModel>
    {
        /// <summary>
        /// Row cap checked after each insert: with 10 rows stored, an 11th insert leaves 11, and
        /// the oldest is then deleted to return to 10.
        /// </summary>
        private readonly int maximumNumberOfItems = 10;
        /// <summary>
        /// Age in days past which RemoveExpiredItems deletes a row.
        /// </summary>
        private readonly int expirationDay = 10;

        /// <summary>
        /// Inserts an Entry in the NotAvailableTracking table
        /// </summary>
        /// <param name="referenceNumber"></param>
        public void InsertEntry(string referenceNumber, string errorCode)
        {
            // Purging first means a reference whose row has expired is inserted again with a fresh
            // DateCreated instead of being skipped as a duplicate.
            RemoveExpiredItems();
            if (!ItemExist(referenceNumber))
            {
                // A null error code is stored as an empty string.
                Insert(new NoTrackingAvailableModel
                {
                    ReferenceNumber = referenceNumber,
                    DateCreated = DateTime.Now,
                    ErrorCode = errorCode != null ? errorCode : string.Empty
                });

                List<NoTrackingAvailableModel> itemOrdered = GetItemsOrdered();
                if (itemOrdered.Count > maximumNumberOfItems)
                {
                    // The list is ordered newest first, so Last is the oldest row.
                    Delete(itemOrdered.Last());
                }
            }
        }

        /// <summary>
        /// Linear scan using case-sensitive string equality that stops at the first match.
        /// </summary>
        private bool ItemExist(string referenceNumber)
        {
            bool IsExisting = false;
            foreach (var item in GetItemsOrdered())
            {
                if (item.ReferenceNumber == referenceNumber)
                {
                    IsExisting = true;
                    break;
                }
            }
            return IsExisting;
        }

        /// <summary>
        /// Gets an ordered list of items by created date, newest first
        /// </summary>
        /// <returns></returns>
        private List<NoTrackingAvailableModel> GetItemsOrdered()
        {
            return GetItems().OrderByDescending(item => item.DateCreated).ToList();
        }

        /// <summary>
        /// Removes expired items from table
        /// </summary>
        public void RemoveExpiredItems()
        {
            foreach (var item in GetItemsOrdered())
            {
                // The comparison is strictly greater, so a row exactly 10 days old stays and one
                // 10.5 days old is deleted. Deleting inside the loop works because the loop runs
                // over the list built by ToList.
                if ((DateTime.Now - item.DateCreated).TotalDays > expirationDay)
                {
                    Delete(item);
                }
            }
        }

        public List<MailPieces> GetMailPiecesList()
        {
            List<MailPieces> MailPieceList = new List<MailPieces>();
            foreach (NoTrackingAvailableModel item in GetItemsOrdered())
            {
                // Every row maps to a visited, SQL-backed item whose last event time is the
                // creation date formatted as text in the current culture.
                MailPieceList.Add(new MailPieces
                {
                    MailPieceId = item.ReferenceNumber,
                    Error = new ErrorModel
                    {
                        ErrorCode = item.ErrorCode
                    },
                    Alias = item.Alias,
                    IsSqlItem = true,
                    SqlId = item.Id,
                    HasBeenVisited = true,
                    Summary = new Summary
                    {
                        LastEventDateTime = item.DateCreated.ToString()
                    }
                }
                    );
            }
            return MailPieceList;
        }

        /// <summary>
        /// Returns the first matching row as a MailPieces, or null; unlike the list version,
        /// HasBeenVisited and Summary are left unset.
        /// </summary>
        public MailPieces GetMailPiecesByReference(string reference)
        {
            foreach (NoTrackingAvailableModel item in GetItemsOrdered())
            {
                if (reference == item.ReferenceNumber)
                {
                    return new MailPieces
                    {
                        MailPieceId = item.ReferenceNumber,
                        Error = new ErrorModel
                        {
                            ErrorCode = item.ErrorCode
                        },
                        Alias = item.Alias,
                        IsSqlItem = true,
                        SqlId = item.Id
                    };
                }
            }
            return null;
        }

        public void DeleteIfExists(string referenceNumber)
        {
            // The type pattern fails when FirstOrDefault yields null, so an unknown reference
            // deletes nothing.
            if (GetItems()?.ToList()?.FirstOrDefault(x => x.ReferenceNumber == referenceNumber) is NoTrackingAvailableModel item)
            {
                Delete(item);
            }
        }

        /// <summary>
        /// Only the first row with a matching reference is updated; with no match nothing changes.
        /// </summary>
        public void UpdateAlias(MailPieces mailpiece)
        {
            foreach (var item in GetItemsOrdered())
            {
                if (item.ReferenceNumber == mailpiece.MailPieceId)
                {
                    item.Alias = mailpiece.Alias;
                    Update(item);
                    return;
                }
            }
        }
    }
}
