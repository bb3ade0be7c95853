/*
 * Holds the details of one proof of postage in progress in a single shared object, created lazily
 * under a lock on first read of Instance. Callers set properties on Instance. Reset replaces the
 * shared object with a fresh one, so later reads see default values.
 */
using System;
using Library.SelveTor.Portable.Utils.Barcode;

namespace Library.SelveTor.Portable.Models
{
    public class ProofsOfPostageProgressModel
    {
        private static readonly object Lock = new object();
        private static volatile ProofsOfPostageProgressModel instance;
        public string Alias { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string ReferenceNumber { get; set; } = string.Empty;
        public string Barcode { get; set; } = string.Empty;
        public string PostBoxId { get; set; } = string.Empty;
        public Barcode2DData BarcodeData { get; set; } = null;
        public bool CameFromSendingHistoryPage { get; set; } = false;
        public bool IsNewProofOfPostage { get; set; } = false;
        public string ShippingServiceName { get; set; } = string.Empty;
        public DateTime? DatePosted { get; set; }


        public static ProofsOfPostageProgressModel Instance
        {
            get
            {
                lock (Lock)
                {
                    if (instance == null)
                    {
                        instance = new ProofsOfPostageProgressModel();
                    }
                    return instance;
                }
            }
        }

        public void Reset()
        {
            // References taken from Instance before Reset still point at the old object, so
            // callers must read Instance again to see the cleared state.
            instance = new ProofsOfPostageProgressModel();
        }
    }
}
