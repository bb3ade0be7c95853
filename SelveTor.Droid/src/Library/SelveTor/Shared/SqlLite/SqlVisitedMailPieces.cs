using Library.SelveTor.Portable.Models.MyTrackedItems;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library.SelveTor.Shared.SqlLite
{
    /// <summary>
    /// VisitedMailPieces sqlite table
    /// </summary>
    internal class SqlVisitedMailPieces : SqlConnection<VisitedMailPiecesTable>
    {
        /// <summary>
        /// Adds a new visited mail piece to its visissted table or updates the existing one
        /// </summary>
        /// <param name="model"></param>
        public void Add(VisitedMailPieces model)
        {
            var existingModel = GetItems().FirstOrDefault(x => x.MailPieceId == model.MailPieceId);
            // A soft-deleted row is left untouched and is never re-inserted, so the mail piece
            // stays hidden until the row is purged.
            if(existingModel != null && !existingModel.DeleteDateTime.HasValue) // Only update when the existing model exist, but isn't deleted
            {
                // Keeps the visited time only if the item was visited and neither its last event
                // nor its estimated delivery changed; otherwise it is cleared and the item counts
                // as unread again.
                existingModel.LastVisitedTimestamp = existingModel.LastVisitedTimestamp.HasValue && !HasNotificationDataChanged(model, existingModel) ? existingModel.LastVisitedTimestamp : null;
                existingModel.Alias = model.Alias;
                existingModel.StatusCategory = model.StatusCategory;
                existingModel.LastEventCode = model.LastEventCode;
                existingModel.CarrierShortName = model.CarrierShortName;
                existingModel.PostieAliasName = model.PostieAliasName;
                existingModel.LastEventDateTime = model.LastEventDateTime;
                existingModel.IsTrackingHistoryItem = model.IsTrackingHistoryItem;
                // Estimated delivery is stored as serialized JSON, because the table holds only
                // this string.
                existingModel.EstimatedDeliveryBlobbed = JsonHelper.Serialize(model.EstimatedDelivery, null);
                Update(existingModel);
            }
            else if(existingModel == null)
            {
                VisitedMailPiecesTable visitedMailPieceSave = new VisitedMailPiecesTable()
                {
                    Alias = model.Alias,
                    MailPieceId = model.MailPieceId,
                    EstimatedDeliveryBlobbed = JsonHelper.Serialize(model.EstimatedDelivery, null),
                    StatusCategory = model.StatusCategory,
                    LastEventCode = model.LastEventCode,
                    CarrierShortName = model.CarrierShortName,
                    PostieAliasName = model.PostieAliasName,
                    LastEventDateTime = model.LastEventDateTime,
                    AddedDateTime = DateTime.Now,
                    IsTrackingHistoryItem = model.IsTrackingHistoryItem,
                };

                // New rows have no LastVisitedTimestamp, so they start out unread.
                Insert(visitedMailPieceSave);
            }
        }

        /// <summary>
        /// Returns all visited mail pieces
        /// </summary>
        /// <returns></returns>
        public List<VisitedMailPieces> GetAll()
        {
            List<VisitedMailPieces> visitedMailPieces = new List<VisitedMailPieces>();
            // Soft-deleted rows are left out of the result.
            var visitedMailPiecesTable = GetItems().Where(x => !x.DeleteDateTime.HasValue).ToList();

            foreach (var item in visitedMailPiecesTable)
            {
                // Exclude items marked for deletion
                visitedMailPieces.Add(new VisitedMailPieces
                {
                    Alias = item.Alias,
                    MailPieceId = item.MailPieceId,
                    EstimatedDelivery = JsonHelper.Deserialize<EstimatedDelivery>(item.EstimatedDeliveryBlobbed, typeof(EstimatedDelivery)),
                    StatusCategory = item.StatusCategory,
                    LastEventCode = item.LastEventCode,
                    LastVisitedTimestamp = item.LastVisitedTimestamp,
                    LastEventDateTime = item.LastEventDateTime,
                    CarrierShortName = item.CarrierShortName,
                    PostieAliasName = item.PostieAliasName,
                    HasPendingItemEventsBeenTriggered = item.HasPendingItemEventsBeenTriggered
                });
            }

            return visitedMailPieces;
        }

        /// <summary>
        /// Returns a single visited mail piece based on its notification
        /// </summary>
        /// <param name="mailPieceId">MailPieceId of notif to return</param>
        /// <returns></returns>
        public VisitedMailPieces GetNotification(string mailPieceId)
        {
            var notification = GetItems()
                .Where(x => x.MailPieceId.Equals(mailPieceId)).FirstOrDefault();

            if (notification != null)
            {
                return new VisitedMailPieces
                {
                    Alias = notification.Alias,
                    MailPieceId = notification.MailPieceId,
                    EstimatedDelivery = JsonHelper.Deserialize<EstimatedDelivery>(notification.EstimatedDeliveryBlobbed, typeof(EstimatedDelivery)),
                    StatusCategory = notification.StatusCategory,
                    LastEventCode = notification.LastEventCode,
                    LastVisitedTimestamp = notification.LastVisitedTimestamp,
                    LastEventDateTime = notification.LastEventDateTime,
                    CarrierShortName = notification.CarrierShortName,
                    PostieAliasName = notification.PostieAliasName,
                    HasPendingItemEventsBeenTriggered = notification.HasPendingItemEventsBeenTriggered
                };
            }

            return null;
        }

        /// <summary>
        /// Sets all the items to be visited today today
        /// </summary>
        public void SetAllVisited()
        {
            // This also stamps soft-deleted rows.
            foreach (var item in GetItems())
            {
                item.LastVisitedTimestamp = DateTime.Now;
                Update(item);
            }
        }

        /// <summary>
        /// Sets an item visited
        /// </summary>
        /// <param name="mailPieceId"></param>
        public void SetVisited(string mailPieceId)
        {
            VisitedMailPiecesTable item = GetItems().Where(x => x.MailPieceId.Equals(mailPieceId)).FirstOrDefault();
            if (item != null)
            {
                item.LastVisitedTimestamp = DateTime.Now;
                Update(item);
            }
        }

        /// <summary>
        /// Marks the pending item events of an item as triggered
        /// </summary>
        /// <param name="mailPieceId"></param>
        public void SetHasPendingItemsEventsBeenTriggered(string mailPieceId)
        {
            // Matches ignoring case, unlike SetVisited and SoftDelete, which are case-sensitive.
            VisitedMailPiecesTable item = GetItems().Where(x => x.MailPieceId.Equals(mailPieceId, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (item != null)
            {
                item.HasPendingItemEventsBeenTriggered = true;
                Update(item);
            }
        }

        /// <summary>
        /// Returns the amount of un visited items
        /// </summary>
        /// <returns></returns>
        public int GetAmountUnvisited()
        {
            // Unread means not soft-deleted and never visited, or unread again after a change in
            // Add.
            return GetItems().Where(x => !x.DeleteDateTime.HasValue).Count(x => !x.LastVisitedTimestamp.HasValue);
        }

        /// <summary>
        /// Sets the DeleteDateTime for the corresponding entry
        /// </summary>
        /// <param name="mailPieceId"></param>
        public void SoftDelete(string mailPieceId)
        {
            VisitedMailPiecesTable item = GetItems().Where(x => x.MailPieceId.Equals(mailPieceId)).FirstOrDefault();
            if (item != null)
            {
                // The row is kept with a delete time so that Add does not bring the item back.
                item.DeleteDateTime = DateTime.Now;
                Update(item);
            }
        }

        /// <summary>
        /// Removes old items
        /// </summary>
        public void RemoveOldItems()
        {
            // Age is counted from AddedDateTime, not from the last visit; for example, a row added
            // on the 1st goes on the 1st of the next month after 30 days, from the next day
            // onward.
            foreach (VisitedMailPiecesTable item in GetItems().Where(x => x.AddedDateTime.AddDays(30) < DateTime.Today))
            {
                Delete(item);
            }
        }

        /// <summary>
        /// Removes all items from table for log out
        /// </summary>
        public void RemoveAll()
        {
            foreach (VisitedMailPiecesTable item in GetItems())
            {
                Delete(item);
            }
        }

        /// <summary>
        /// Checks notification data has changed and dates don't match the date in local database
        /// </summary>
        /// <param name="newNotification"></param>
        /// <param name="savedNotification"></param>
        /// <returns></returns>
        bool HasNotificationDataChanged(VisitedMailPieces newNotification, VisitedMailPiecesTable savedNotification)
        {
            var localeEstimatedDelivery = JsonHelper.Deserialize<EstimatedDelivery>(savedNotification.EstimatedDeliveryBlobbed, typeof(EstimatedDelivery));

            // A null EstimatedDelivery on one side only counts as a change; a null LastEventCode
            // on the new one throws.
            return !newNotification.LastEventCode.Equals(savedNotification.LastEventCode) ||
                                                (newNotification.EstimatedDelivery?.Date != localeEstimatedDelivery?.Date ||
                                                newNotification.EstimatedDelivery?.StartOfEstimatedWindow != localeEstimatedDelivery?.StartOfEstimatedWindow ||
                                                newNotification.EstimatedDelivery?.EndOfEstimatedWindow != localeEstimatedDelivery?.EndOfEstimatedWindow);
        }
    }
}
