using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.SendAnItem;

namespace Library.SelveTor.Shared.Helper
{
    /// <summary>
    /// What the sending history screens share while the app runs: the transaction, shipment and
    /// collection the user picked, and the shipments and collections refunded or cancelled from
    /// this device, which the server may not report yet.
    /// </summary>
    public class TransactionHistoryCache
    {
        private static TransactionHistoryCache instance;

        public static TransactionHistoryCache Instance => instance ??= new TransactionHistoryCache();

        public Transaction SelectedTransaction { get; set; }

        public Shipment SelectedShipment { get; set; }

        public CollectionResponseModel SelectedCollection { get; set; }

        public List<LocalRefund> LocalRefundShipments { get; } = new List<LocalRefund>();

        public List<LocalRefund> LocalRefundCollections { get; } = new List<LocalRefund>();

        /// <summary>
        /// A shipment or collection refunded from this device, by its identifier.
        /// </summary>
        public class LocalRefund
        {
            public string Id { get; set; }
        }
    }
}
