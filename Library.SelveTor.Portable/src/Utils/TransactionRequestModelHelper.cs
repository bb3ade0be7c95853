/*
 * Extension methods that keep the collection identifiers of a transaction request. The list is
 * created on the first add and set back to null when cleared, so callers must allow for a null
 * list; a null model throws NullReferenceException.
 */
using System.Collections.Generic;
using Library.SelveTor.Portable.Models.WebService;
using System.Linq;

namespace Library.SelveTor.Portable.Utils
{
    public static class TransactionRequestModelHelper
    {
        public static void AddCollection(this TransactionsRequestModel transactionModel, string collectionId)
        {
            if (transactionModel.CollectionIdentifiers == null)
            {
                transactionModel.CollectionIdentifiers = new List<string>();
            }
            // Duplicates are not checked, so adding the same id twice lists it twice.
            transactionModel.CollectionIdentifiers.Add(collectionId);
        }

        /// <summary>
        /// Remove the collections list for the transaction (if it is not empty)
        /// </summary>
        /// <param name="transactionModel">Transaction model.</param>
        public static void RemoveCollections(this TransactionsRequestModel transactionModel)
        {
            if (transactionModel.CollectionIdentifiers != null
                && transactionModel.CollectionIdentifiers.Any())
            {
                // An empty list is left as is, so afterwards the property may be null or empty.
                transactionModel.CollectionIdentifiers = null;
            }
        }

        public static void RemoveCollection(this TransactionsRequestModel transactionModel, string collectionId)
        {
            if (transactionModel.CollectionIdentifiers != null
                && transactionModel.CollectionIdentifiers.Any())
            {
                // List.Remove drops only the first matching id and does nothing if it is absent.
                transactionModel.CollectionIdentifiers.Remove(collectionId);
            }
        }
    }
}
