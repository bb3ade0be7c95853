/*
 * Ordered list of parcel pages that only code in the same assembly can fill through Add. Pages are
 * read back by position in insertion order.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Portable.Models.SendAnItem
{
    public class SendAnItemParcelModel
    {
        private readonly List<ParcelPage> parcelPages;

        public SendAnItemParcelModel()
        {
            parcelPages = new List<ParcelPage>();
        }

        /// <summary>
        /// Indexes the list directly, so an index below zero or at or above NumParcels throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ParcelPage this[int i] => parcelPages[i];

        public int NumParcels => parcelPages.Count;

        internal void Add(ParcelPage parcelPage) => parcelPages.Add(parcelPage);

        /// <summary>
        /// Gives the same result as the indexer, including the exception on an out-of-range index.
        /// </summary>
        public ParcelPage GetItem(int index)
        {
            return parcelPages[index];
        }
    }
}
