using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.Adapter
{
	public partial class OrderHistoryAdapter
	{
		/// <summary>
		/// Asks for the QR codes of the order's shipments; the hosting screen shows them when the
		/// reply arrives. As for the labels, expired shipments are left out, as are those that
		/// never have a code, and the identifiers are sorted and joined with ';'.
		/// </summary>
		public void ViewQRCodes(Transaction transaction)
		{
			INetworkAndHttpClient<SendAnItemShipmentQRCodeModel> thisAsyncResponse = activity as INetworkAndHttpClient<SendAnItemShipmentQRCodeModel>;

			TransactionHistoryCache.Instance.SelectedTransaction = transaction;

			IEnumerable<Shipment> shipments = transaction.Shipments.Where(x => !x.expired && !MyHistoryHelper.HideQRCode(x));
			new HttpClientRequestSendAnItemShipmentQRCode(thisAsyncResponse, BaseHelper.CreateHttpHelperModel(activity, keychain.GetKeyChainValue("Send an item").Key)).StartShipmentQRCode(string.Join(';', shipments.Select(x => x?.ShipmentIdentifier).OrderBy(x => x)));
		}
	}
}
