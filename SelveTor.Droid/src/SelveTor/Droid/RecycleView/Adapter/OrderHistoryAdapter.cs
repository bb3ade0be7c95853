/*
 * Shows a user's purchase history in a RecyclerView, with one row per transaction plus a trailing
 * message row, and turns each row's state into up to four action buttons. UpdateList supplies the
 * transactions. GetItemViewType picks each row's layout, OnCreateViewHolder inflates it and wires
 * the row's own tap once, and OnBindViewHolder fills the text and decides which actions appear.
 * Action buttons are taken in order through GetNextButton and wired through AddClickEvent, which
 * records each handler so the next bind of a recycled holder can detach it first. Button handlers
 * either open another activity or start a request answered through the hosting activity, storing
 * the chosen transaction, shipment or collection on the shared TransactionHistoryCache first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.RmAppGateway;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Shared.Torvarel;

namespace SelveTor.Droid.RecycleView.Adapter
{
	public partial class OrderHistoryAdapter : RecyclerViewAdapterBase
	{
		/// <summary>
		/// Supplies the Key value, looked up by service name, that each outgoing request is built
		/// with.
		/// </summary>
		private readonly KeyChainHelper keychain;
		/// <summary>
		/// Local store of proofs of postage, queried by tracking number or indicia id in
		/// TryGetTempEpopFile.
		/// </summary>
		private readonly SqlProofsOfPostage proofOfPostageService;
		/// <summary>
		/// Rows to show. UpdateList replaces this whole list, and assignment keeps the caller's
		/// list itself rather than a copy.
		/// </summary>
		private List<Transaction> transactions = new List<Transaction>();

		private FooterViewType thisViewType;
		/// <summary>
		/// Every handler attached through AddClickEvent, kept so RemoveClickEvents can detach them
		/// from a recycled holder's buttons.
		/// </summary>
		private readonly List<EventHandler> _clickEvents = new List<EventHandler>();
		/// <summary>
		/// The activity is the launch context for every intent, the host for dialogs and the
		/// receiver of network responses; the casts to BaseActivity in the transition calls throw
		/// if it is not one.
		/// </summary>
		public OrderHistoryAdapter(Activity activity)
		{
			this.activity = activity;
			this.keychain = new KeyChainHelper();
			this.proofOfPostageService = new SqlProofsOfPostage();
		}

		/// <summary>
		/// One extra row always follows the transactions: 3 transactions give 4 rows and an empty
		/// list gives 1. A null list also gives 1, because the lifted null from Count makes the ??
		/// fallback apply.
		/// </summary>
		public override int ItemCount => transactions?.Count + 1 ?? 1;

		/// <summary>
		/// Position 0 of an empty or null list, and every position at or past the last transaction,
		/// use the no-results layout. With 3 transactions, positions 0 to 2 are order rows and
		/// position 3 is the message row. Layout resource ids double as view-type ids, which the
		/// create and bind methods switch on.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			if ((transactions == null || transactions.Count == 0) && position == 0)
				return Resource.Layout.RowNoResultsView;
			else if (transactions?.Count > position)
				return Resource.Layout.RowOrderHistoryView;
			else
				return Resource.Layout.RowNoResultsView;
		}

		public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// The order row is inflated and wrapped before the type is checked, so for the message
			// type this first view and holder are dropped and replaced below.
			var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RowOrderHistoryView, parent, false);
			var viewholder = new OrderHistoryViewHolder(itemView);

			if (viewType == Resource.Layout.RowNoResultsView)
			{
				itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.RowNoResultsView, parent, false);
				return new EmptyViewHolder(itemView, activity)
				{
					tv_message = { Text = StringResource.all_of_the_purchases_you_have_made_ }
				};
			}
			else if (viewType == Resource.Layout.RowOrderHistoryView)
			{
				// Wired once per holder at creation, not on each bind, so the handler reads the
				// holder's current binding position when tapped instead of capturing the position
				// it was created for.
				viewholder.order_history_results.Click += (a, c) =>
				{

					var adapterPosition = viewholder.BindingAdapterPosition;
					var transaction = transactions[viewholder.BindingAdapterPosition];

					// Drop-off charge rows, and rows with neither shipments nor collections, have
					// no details screen, so taps on them do nothing.
					if (!MyHistoryHelper.IsDropOffCharge(transaction) && (transaction?.Shipments?.Any() == true || transaction?.Collections?.Any() == true))
					{
						TorvarelHelper.TrackEvent(this.activity.Application, TorvarelViewType.PurchaseHistory.OrderDetailsEvent);

						var newIntent = new Intent(this.activity, typeof(OrderHistoryResultActivity));
						// The details screen receives the whole transaction as JSON under this key
						// rather than an id.
						newIntent.PutExtra("key_my_history_shipment", JsonHelper.Serialize(transactions[adapterPosition]));
						TransitionHelper.StartActivity(this.activity, newIntent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
					}
				};
				return viewholder;
			}
			return null;
		}

		public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder, int position)
		{
			switch (viewHolder.ItemViewType)
			{
				case Resource.Layout.RowOrderHistoryView:
					if (viewHolder is OrderHistoryViewHolder holder)
					{
						// Holders are recycled, so handlers from an earlier bind must come off
						// before new ones are added; otherwise one tap would run the actions of
						// every transaction this holder has shown.
						RemoveClickEvents(holder);

						var transaction = transactions[position];

						// Drop-off charges show only the reference, price, date and a fixed label.
						// The email, arrow and button bar are hidden here and must be shown again
						// in the other branch, because a recycled holder may carry this state.
						if (MyHistoryHelper.IsDropOffCharge(transaction))
						{
							holder.ReferenceNumber.Text = transaction.PaymentCode;
							holder.Total.Text = MyHistoryHelper.GetPrice(transaction);
							holder.ImageLogo.SetImageResource(Resource.Drawable.icon_post_box2x);
							holder.TransactionDate.Text = DateHelper.LongDateWithDaySuffix(transaction.CreatedOnLocal);
							holder.ItemsCount.Text = StringResource.post_office_drop_off_charge;
							holder.Email.Text = string.Empty;
							holder.Email.Visibility = ViewStates.Gone;
							holder.Mail.Visibility = ViewStates.Gone;
							holder.RightArrow.Visibility = ViewStates.Gone;
							holder.Ll_buttons_history.Visibility = ViewStates.Gone;
						}
						else
						{
							// Restores everything the drop-off branch may have hidden on this
							// recycled holder.
							holder.Mail.Visibility = ViewStates.Visible;
							holder.Email.Visibility = ViewStates.Visible;
							holder.RightArrow.Visibility = ViewStates.Visible;
							holder.Ll_buttons_history.Visibility = ViewStates.Visible;
							holder.ImageLogo.SetImageResource(Resource.Drawable.sendanitem_greycopy12x);
							holder.Email.Text = transaction.TransactionPaymentEmailAddress;

							var dateTime = transaction.CreatedOnLocal;

							// All four buttons start empty and visible; buttons that stay empty
							// are hidden in pairs at the end of the bind.
							holder.Button1.Text = string.Empty;
							holder.Button2.Text = string.Empty;
							holder.Button3.Text = string.Empty;
							holder.Button4.Text = string.Empty;
							holder.Button1.Visibility = ViewStates.Visible;
							holder.Button2.Visibility = ViewStates.Visible;
							holder.Button3.Visibility = ViewStates.Visible;
							holder.Button4.Visibility = ViewStates.Visible;

							holder.TransactionDate.Text = DateHelper.LongDateWithDaySuffix(dateTime);
							holder.ReferenceNumber.Text = transaction.PaymentCode;
							var price = MyHistoryHelper.GetPrice(transaction);
							holder.Total.Text = $"{StringResource.purchased} {" " + StringResource.bullet_point_no_spaces + " "} {price}";

							// Empty string when there is no shipment, no package or no indicia id,
							// so IsArrangeCollectionRequired never receives null for it.
							string firstShipmentIndiciaId = transaction.Shipments?.FirstOrDefault()?.Packages?.FirstOrDefault()?.IndiciaId ?? string.Empty;

							// Stamp enhancements are counted only when Shipments is null. An
							// empty, non-null Shipments list gives 0 without falling through.
							var n = transaction?.Shipments?.Count ?? transaction?.StampEnhancements?.Count ?? 0;
							var o = transaction?.Collections?.Count ?? 0;
							holder.ItemsCount.Text = MyHistoryHelper.NItems(n, o);

							// r counts the buttons used so far. Each block below checks
							// TransactionHasMaxButtons(r), increments r and takes the matching
							// slot from GetNextButton, so the order of the blocks sets the order
							// of the buttons.
							var r = 0;
							if (transaction.Shipments != null && transaction.Shipments.Count > 0)
							{
								var firstShipment = transaction.Shipments[0];
								string firstShipmentTrackingNumber = MyHistoryHelper.GetTrackingNumber(firstShipment);
								bool allShipmentsWithExpiredLabel = transaction.Shipments.All(MyHistoryHelper.IsLabelExpiered);
								bool allShipmentsRefunded = transaction.Shipments.All(x => MyHistoryHelper.IsShipmentRefunded(x, out _));
								bool allShipmentsWithoutIndiciaId = transaction.Shipments.All(MyHistoryHelper.HideQRCode);
								// Null when the cache or its list is absent. Every shipment then
								// fails the local-refund check, so that condition never hides
								// buttons.
								List<string> cachedRefundedShipmentIds = TransactionHistoryCache.Instance?.LocalRefundShipments?.Select(x => x.Id)?.ToList();
								bool allShipmentsLocallyRefunded = transaction.Shipments.All(x => cachedRefundedShipmentIds is not null && cachedRefundedShipmentIds.Contains(x.ShipmentIdentifier));
								// Filled by DisplayLabels. The view-label and QR-code captions
								// become plural when the shipment count minus these entries
								// exceeds one; for example, 3 shipments and 1 entry give 2, so the
								// caption is plural.
								var displayedLables = new List<string>();

								transaction.Shipments.ForEach(x => MyHistoryHelper.DisplayLabels(x, displayedLables));

								// These conditions need to be tested because there may be a case which we Shipments.Count>1 but some of those shipments are Digital and need to be displayed
								if (!MyHistoryHelper.TransactionHasMaxButtons(r) && !allShipmentsWithExpiredLabel && !allShipmentsRefunded && !allShipmentsLocallyRefunded)
								{
									// View labels needs a free slot and at least one shipment
									// whose label is not expired, not refunded and not locally
									// recorded as refunded.
									r++;
									var viewLabelsBtn = GetNextButton(holder, r);
									FontHelper.SetStyle(activity, viewLabelsBtn, StringResource.view_label + ((transaction.Shipments.Count - displayedLables.Count()) > 1 ? "s" : string.Empty), FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(viewLabelsBtn, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.ViewLabelEvent);
										ViewLabels(transaction);
									});
								}

								// These conditions need to be tested because there may be a case which we Shipments.Count>1 but some of those shipments are Digital and need to be displayed
								if (!MyHistoryHelper.TransactionHasMaxButtons(r) && !allShipmentsWithoutIndiciaId && !allShipmentsWithExpiredLabel && !allShipmentsRefunded && !allShipmentsLocallyRefunded)
								{
									// Uses the same gates as view labels and also needs at least
									// one shipment for which HideQRCode is false.
									r++;
									var viewQrCodeBtn = GetNextButton(holder, r);
									FontHelper.SetStyle(activity, viewQrCodeBtn, StringResource.view_qr_code + ((transaction.Shipments.Count - displayedLables.Count()) > 1 ? "s" : string.Empty), FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(viewQrCodeBtn, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.ViewQrCodeEvent);
										ViewQRCodes(transaction);
									});
								}

								if (transaction.Collections != null && DoesTransactionContainAnyVaildCollections(transaction))
								{
									// Amend and cancel are placed after any label and QR buttons
									// and before the remaining actions, advancing r through the
									// ref parameter.
									RenderAmendCollectionAndCancelCollectionButtons(holder, transaction, ref r);
								}

								// Handle transaction with no collection and no tracking code and no indicia code
								if (!MyHistoryHelper.TransactionHasMaxButtons(r) && !allShipmentsWithExpiredLabel && !allShipmentsRefunded
									&& IsArrangeCollectionRequired(firstShipmentTrackingNumber, transaction, firstShipmentIndiciaId))
								{
									// Arrange collection appears unless every label is expired or
									// refunded, or a live collection already covers the first
									// shipment, as decided by IsArrangeCollectionRequired.
									r++;
									var arrangeCollectionLabel = GetNextButton(holder, r);
									FontHelper.SetStyle(activity, arrangeCollectionLabel, StringResource.arrange_collection, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(arrangeCollectionLabel, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.ArrangeCollectionEvent);
										ArrangeCollectionlabel(arrangeCollectionLabel, transaction);
									});
								}

								// && binds tighter than ||, so this forms two cases that share the
								// letter, eligibility, refund and button-limit checks. The first
								// is a single shipment with a live label and fewer than two
								// collections. The second is a single shipment whose label expired
								// and which has no uncancelled collection.
								if ((!MyHistoryHelper.TransactionHasMaxButtons(r) && !(MyHistoryHelper.IsIneligibleForEpop(firstShipment))
									&& !(MyHistoryHelper.IsFirstOrSecondClassLetter(firstShipment))
									&& !(allShipmentsRefunded)
									&& !(allShipmentsWithExpiredLabel))
									&& (transaction?.Shipments?.Count == 1 && (transaction.Collections == null || transaction.Collections.Count < 2)) ||
									(!MyHistoryHelper.TransactionHasMaxButtons(r) && !(MyHistoryHelper.IsIneligibleForEpop(firstShipment))
									&& !(MyHistoryHelper.IsFirstOrSecondClassLetter(firstShipment))
									&& !(allShipmentsRefunded)
									&& allShipmentsWithExpiredLabel
									&& (transaction?.Shipments?.Count == 1 && (transaction.Collections == null || !DoesTransactionContainAnyVaildCollections(transaction)))))
								{
									r++;
									var epopBtn = GetNextButton(holder, r);
									// The caption depends on whether a proof of postage is stored
									// locally. The click's tracking event reuses this captured
									// result, while EpopClick repeats the lookup itself.
									var epopOnDevice = TryGetTempEpopFile(firstShipment);
									var epopId = epopOnDevice != null ? StringResource.view_proof_of_postage : StringResource.add_proof_of_postage;

									FontHelper.SetStyle(activity, epopBtn, epopId, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(epopBtn, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, epopOnDevice != null ? TorvarelViewType.PurchaseHistory.ViewProofOfPostageEvent : TorvarelViewType.PurchaseHistory.AddProofOfPostageEvent);
										EpopClick(firstShipment);
									});
								}

								if (!MyHistoryHelper.TransactionHasMaxButtons(r) && allShipmentsWithExpiredLabel
									&& !(allShipmentsRefunded)
									&& transaction?.Shipments?.Count == 1)
								{
									// Offered only for a single, unrefunded shipment whose label
									// has expired. It passes that shipment as JSON under
									// send_similar_item.
									r++;
									var sendSimilarItemBtn = GetNextButton(holder, r);
									FontHelper.SetStyle(activity, sendSimilarItemBtn, StringResource.send_similar_item, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(sendSimilarItemBtn, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.SendSimilarItemEvent);
										var newIntent = new Intent(activity, typeof(SendItemHybridActivity));
										newIntent.PutExtra("tv_title", StringResource.send_an_item);
										newIntent.PutExtra("send_similar_item", JsonHelper.Serialize(firstShipment));
										TransitionHelper.StartActivity(activity, newIntent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
									});
								}

								if ((!MyHistoryHelper.TransactionHasMaxButtons(r)
									&& !allShipmentsRefunded
									&& !allShipmentsWithExpiredLabel)
									&& !DoesTransactionContainAnyVaildCollections(transaction)
									&& transaction?.Shipments?.Count > 1
									)
								{
									// Drop-off finder for transactions with more than one
									// shipment, live and unrefunded labels, and no uncancelled
									// collection. It passes only the first shipment's service.
									r++;
									var eocFinderBtn = GetNextButton(holder, r);
									FontHelper.SetStyle(activity, eocFinderBtn, StringResource.find_nearest_drop_off, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(eocFinderBtn, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.FindNearestDropOffEvent);
										GoToFindNearestDropoff(firstShipment);
									});
								}

								if ((!MyHistoryHelper.TransactionHasMaxButtons(r) && !(MyHistoryHelper.IsIneligibleForTracking(firstShipment)) &&
									!allShipmentsRefunded &&
									allShipmentsWithExpiredLabel) &&
									transaction?.Shipments?.Count == 1)
								{
									// Tracking is offered for a single shipment once its label has
									// expired, provided the shipment is eligible for tracking and
									// not refunded.
									r++;
									var trackThisItemBtn = GetNextButton(holder, r);
									FontHelper.SetStyle(activity, trackThisItemBtn, StringResource.track_this_item, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
									AddClickEvent(trackThisItemBtn, () =>
									{
										TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.TrackThisItemEvent);
										GoToTrackAnItem(firstShipmentTrackingNumber);
									});
								}
							}
							else if (transaction.Collections != null && DoesTransactionContainAnyVaildCollections(transaction))
							{
								// Transactions without shipments can still show amend and cancel
								// for their collections, starting from the first slot because r is
								// still 0.
								RenderAmendCollectionAndCancelCollectionButtons(holder, transaction, ref r);
							}

							// Buttons sit in pairs, 1 with 2 and 3 with 4, and a pair is hidden
							// only when both are empty. Three filled buttons therefore leave
							// button 4 visible but blank.
							if (string.IsNullOrEmpty(holder.Button1.Text) && string.IsNullOrEmpty(holder.Button2.Text))
							{
								holder.Button1.Visibility = ViewStates.Gone;
								holder.Button2.Visibility = ViewStates.Gone;
							}
							if (string.IsNullOrEmpty(holder.Button3.Text) && string.IsNullOrEmpty(holder.Button4.Text))
							{
								holder.Button3.Visibility = ViewStates.Gone;
								holder.Button4.Visibility = ViewStates.Gone;
							}
						}
					}
					break;
				case Resource.Layout.RowNoResultsView:
					if (viewHolder is EmptyViewHolder viewHolderNoResult)
					{
						// The message text is styled again on every bind.
						FontHelper.SetStyle(activity, viewHolderNoResult.tv_message, StringResource.all_of_the_purchases_you_have_made_);
					}
					break;
			}
		}

		/// <summary>
		/// Requires Collections to be non-null with at least one entry, because the first
		/// collection is read unconditionally; both callers check
		/// DoesTransactionContainAnyVaildCollections first. Only the first collection is looked up
		/// in the local refund cache.
		/// </summary>
		private void RenderAmendCollectionAndCancelCollectionButtons(OrderHistoryViewHolder holder, Transaction transaction, ref int buttonCount)
		{
			var amendedCancelledConcession = TransactionHistoryCache.Instance.LocalRefundCollections.Exists(x => x.Id == transaction.Collections[0].CollectionId);

			// Amend and cancel appear only when exactly one collection can still be modified and
			// the first collection is not locally recorded as refunded. With two modifiable
			// collections neither button appears.
			if (!MyHistoryHelper.TransactionHasMaxButtons(buttonCount) && transaction?.Collections?.Count(MyHistoryHelper.CanModifyCollection) == 1 && !amendedCancelledConcession)
			{
				buttonCount++;
				var amendCollectionLabel = GetNextButton(holder, buttonCount);
				FontHelper.SetStyle(activity, amendCollectionLabel, StringResource.amend_collection_lc, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
				AddClickEvent(amendCollectionLabel, () =>
				{
					TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.AmendCollectionEvent);
					AmendCollectionOnClick(transaction);
				});

				// Cancel is added only if a slot remains after amend, so amend can appear alone
				// but cancel never appears without amend.
				if (!MyHistoryHelper.TransactionHasMaxButtons(buttonCount))
				{
					buttonCount++;
					var cancelCollectionLabel = GetNextButton(holder, buttonCount);
					FontHelper.SetStyle(activity, cancelCollectionLabel, StringResource.cancel_collection, FontSizeType.Medium, FontFaceType.Medium, ColorHelper.RedHexD40918);
					AddClickEvent(cancelCollectionLabel, () =>
					{
						TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistory.CancelCollectionEvent);
						CancelCollection(transaction);
					});
				}
			}
		}

		private void GoToTrackAnItem(string trackingNumber)
		{
			var intent = new Intent(activity, typeof(TrackAnItemActivity));
			intent.PutExtra("tracking_number", trackingNumber);
			TransitionHelper.StartActivity(activity, intent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
		}

		private void GoToFindNearestDropoff(Shipment shipment)
		{
			var intent = new Intent(activity, typeof(DropOffActivity));
			// The drop-off screen receives only the shipping service id, under the key that
			// DropOffActivity defines.
			intent.PutExtra(DropOffActivity.ShippingServiceIdentifier, shipment.ShippingServiceIdentifier);
			TransitionHelper.StartActivity(activity, intent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
		}

		/// <summary>
		/// Handles transaction with no collections and no trackingnumber and no indicicode
		/// </summary>
		private bool IsArrangeCollectionRequired(string trackingNum, Transaction transaction, string IndiciaId)
		{
			// Returns false once a collection's first item barcode matches the tracking number or
			// the indicia id, ignoring case, and that collection is not cancelled. Every other
			// case returns true, including null or empty Collections.
			if (transaction.Collections is not null)
			{
				foreach (var collection in transaction.Collections)
				{
					if (collection.Items is not null && collection.Items.Any())
					{
						// Two nulls compare equal here, so a first item with no barcode matches a
						// shipment with no tracking number.
						if (collection.Items[0].ItemBarcodeId?.ToUpper() == trackingNum?.ToUpper()
							|| IndiciaId?.ToUpper() == collection.Items[0].ItemBarcodeId?.ToUpper())
						{
							if (!collection.CollectionStatus.ToUpper().Equals(MyHistoryHelper.CollectionCancelledStatus.ToUpper()))
							{
								return false;
							}
						}					
					}
				}
			}
			return true;
		}

		/// <summary>
		/// There are three outcomes from the local proof-of-postage record. With stored PDF bytes,
		/// the PDF is shown directly. With a record but no bytes, the proof is requested using the
		/// record's parcel post box barcode. With no record, the user is sent to add one.
		/// </summary>
		public void EpopClick(Shipment shipment)
		{
			var trackingCode = MyHistoryHelper.GetTrackingNumber(shipment);
			var epopOnDevice = TryGetTempEpopFile(shipment);

			// Stored on the shared cache before any branch runs.
			TransactionHistoryCache.Instance.SelectedShipment = shipment;
			if (epopOnDevice?.PdfBytes != null)
			{
				HelperGeneral.PDFHelper.ShowPdf(activity, epopOnDevice?.PdfBytes, PDFHelper.PDFFilenameFromString(trackingCode));
			}
			else if (epopOnDevice != null)
			{
				// The activity receives the response. The as cast yields null if the activity does
				// not implement this interface.
				INetworkAndHttpClient<EpopModel> thisAsyncResponse = activity as INetworkAndHttpClient<EpopModel>;
				new HttpClientRequestEPop(thisAsyncResponse, BaseHelper.CreateHttpHelperModel(activity, keychain.GetKeyChainValue("Services Near Me").Key)).StartRequestEpop(trackingCode, epopOnDevice?.ParcelPostBoxBarcode);
			}
			else
			{
				var newIntent = new Intent(activity, typeof(ProofOfPostingActivity));
				// The progress model is a shared singleton, so it is reset before being seeded
				// with this shipment's reference, service name and posting date.
				ProofsOfPostageProgressModel.Instance.Reset();
				ProofsOfPostageProgressModel.Instance.CameFromSendingHistoryPage = true;
				ProofsOfPostageProgressModel.Instance.ReferenceNumber = MyHistoryHelper.GetTrackingNumber(shipment);
				ProofsOfPostageProgressModel.Instance.ShippingServiceName = shipment?.ShippingServiceName;
				ProofsOfPostageProgressModel.Instance.DatePosted = shipment?.PostageCreatedOn ?? null;
				TransitionHelper.StartActivity(activity, newIntent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
			}
		}

		private void ArrangeCollectionlabel(TextView arrangeCollectionLabel, Transaction transaction)
		{
			var newIntent = new Intent(activity, typeof(ConsumerCollectionsHybridActivity));
			newIntent.PutExtra("tv_title", StringResource.book_a_collection);
			newIntent.PutExtra("set_basket_icon", true);
			TransitionHelper.StartActivity(activity, newIntent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
		}

		private void AmendCollectionOnClick(Transaction transaction)
		{
			var newIntent = new Intent(activity, typeof(TransactionHistoryHybridActivity));
			newIntent.PutExtra("tv_title", StringResource.amend_collection_lc);
			newIntent.PutExtra("set_basket_icon", true);
			newIntent.PutExtra("transaction_id", transaction.TransactionIdentifier);
			// ClearTask with NewTask clears the current task before the amend screen starts, so
			// the history screen does not stay behind it in the back stack.
			newIntent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
			TransitionHelper.StartActivity(activity, newIntent, ((BaseActivity)this.activity).thisViewType, TransitionAnimationType.None);
		}

		public void ViewLabels(Transaction transaction)
		{
			INetworkAndHttpClient<SendAnItemShipmentLabelModel> thisAsyncResponse = activity as INetworkAndHttpClient<SendAnItemShipmentLabelModel>;

			TransactionHistoryCache.Instance.SelectedTransaction = transaction;

			// Expired shipments are left out. The remaining ids are sorted and joined with ';', so
			// ids B and A are sent as "A;B" in either input order.
			IEnumerable<Shipment> shipments = transaction.Shipments.Where(x => !x.expired);
			new HttpClientRequestSendAnItemShipmentLabel(thisAsyncResponse, BaseHelper.CreateHttpHelperModel(activity, keychain.GetKeyChainValue("Send an item").Key)).StartShipmentLabel(string.Join(';', shipments.Select(x => x?.ShipmentIdentifier).OrderBy(x => x)));
		}

		public void CancelCollection(Transaction transaction)
		{
			TorvarelHelper.TrackView(activity.Application, TorvarelViewType.PurchaseHistoryCancelCollectionDialog);

			// The charge setting chooses the explanatory text. It adds a link to the charge page
			// only when a charge applies, and it changes the negative button's caption.
			var hasCancelCharge = RmAppGatewayGeneralSettingsManager.Instance.EnableCancelCollectionCharge;

			var additionalText = hasCancelCharge ? StringResource.for_some_parcels_ : StringResource.you_will_still_;
			var tooltipDialog = new TooltipDialog(activity,
				StringResource.are_you_sure_you_want_to_cancel_your_collection,
				additionalText,
				hasCancelCharge ? HyperlinkHelper.Create(additionalText, StringResource.here, () =>
				{
					LinkHelper.OpenUrl(activity, UrlStringResource.cancel_collection_charge);
				}) : null);
			// Stored before the dialog is shown, so it is set even if the user backs out.
			TransactionHistoryCache.Instance.SelectedTransaction = transaction;

			tooltipDialog.AddPositiveButton(activity, StringResource.confirm, () =>
			{
				TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistoryCancelCollectionDialog.CancelCollectionEvent);

				// Only the first collection is cancelled. If its id is missing, no request is sent
				// and an analytics event is logged instead.
				if (transaction?.Collections[0]?.CollectionId != null && transaction.Collections.Count > 0)
				{
					TransactionHistoryCache.Instance.SelectedCollection = transaction?.Collections[0];

					var asyncResponse = activity as INetworkAndHttpClient<ConsumerCollectionsCancelResponseModel>;
					new HttpClientRequestConsumerCollectionsCancel(asyncResponse, BaseHelper.CreateHttpHelperModel(activity, keychain.GetKeyChainValue("Consumer Collections").Key)).StartRequest_CancelCollection(transaction?.Collections[0]?.CollectionId);
				}
				else
				{
					MsAppCentreAnalyticsHelper.TrackEvent(typeof(OrderHistoryAdapter), "transactions is null", null, methodName: "CancelCollection");
				}
			});
			tooltipDialog.AddNegativeButton(activity, hasCancelCharge ? StringResource.keep_collection : StringResource.back, () =>
			{
				TorvarelHelper.TrackEvent(activity.Application, TorvarelViewType.PurchaseHistoryCancelCollectionDialog.BackEvent);
			});
			tooltipDialog.Show();
		}

		/// <summary>
		/// Any collection whose status differs from the cancelled status counts. The comparison is
		/// exact and case-sensitive, unlike the upper-cased one in IsArrangeCollectionRequired.
		/// Null or empty Collections give false.
		/// </summary>
		private bool DoesTransactionContainAnyVaildCollections(Transaction transaction)
		{
			var anyValidCollections = false;
			if (transaction.Collections is not null)
			{
				foreach (var collection in transaction.Collections)
				{
					if (collection.CollectionStatus != MyHistoryHelper.CollectionCancelledStatus)
					{
						anyValidCollections = true;
						break;
					}
				}
			}

			return anyValidCollections;
		}

		/// <summary>
		/// Maps 2, 3 and 4 to the matching button and any other count to Button1. It also shows
		/// every lower button, so filled slots stay contiguous from Button1.
		/// </summary>
		private TextView GetNextButton(OrderHistoryViewHolder cellShipment, int btnCounter)
		{
			switch (btnCounter)
			{
				case 2:
					cellShipment.Button2.Visibility = ViewStates.Visible;
					cellShipment.Button1.Visibility = ViewStates.Visible;
					cellShipment.Button2.Clickable = true;
					return cellShipment.Button2;
				case 3:
					cellShipment.Button3.Visibility = ViewStates.Visible;
					cellShipment.Button2.Visibility = ViewStates.Visible;
					cellShipment.Button1.Visibility = ViewStates.Visible;
					cellShipment.Button3.Clickable = true;
					return cellShipment.Button3;
				case 4:
					cellShipment.Button4.Visibility = ViewStates.Visible;
					cellShipment.Button3.Visibility = ViewStates.Visible;
					cellShipment.Button2.Visibility = ViewStates.Visible;
					cellShipment.Button1.Visibility = ViewStates.Visible;
					cellShipment.Button4.Clickable = true;
					return cellShipment.Button4;
				default:
					cellShipment.Button1.Visibility = ViewStates.Visible;
					cellShipment.Button1.Clickable = true;
					return cellShipment.Button1;
			}
		}

		/// <summary>
		/// Looks up the local record by the first package's tracking number, then by its indicia
		/// id, and returns the first hit or null. A shipment with an empty package list yields
		/// null.
		/// </summary>
		private ProofsOfPostageModel TryGetTempEpopFile(Shipment shipment)
		{
			var epops = new List<ProofsOfPostageModel>();
			var shipmentPackages = shipment.Packages;
			if (shipmentPackages.Count > 0)
			{
				var trackingCode = shipmentPackages[0]?.TrackingNumber;
				var indiciaId = shipmentPackages[0]?.IndiciaId;

				epops.Add(proofOfPostageService.GetItem(trackingCode));

				epops.Add(proofOfPostageService.GetItem(indiciaId));
			}

			return epops.FirstOrDefault(x => x != null);
		}

		/// <summary>
		/// Replaces the list and redraws every row without diffing.
		/// </summary>
		public void UpdateList(List<Transaction> transactions)
		{
			this.transactions = transactions;
			NotifyDataSetChanged();
		}

		/// <summary>
		/// Every recorded handler is tried on all four buttons. Detaching a handler that a button
		/// does not hold has no effect, so only the handlers this holder actually carries are
		/// removed.
		/// </summary>
		private void RemoveClickEvents(OrderHistoryViewHolder holder)
		{
			foreach (var clickEvent in _clickEvents)
			{
				holder.Button1.Click -= clickEvent;
				holder.Button2.Click -= clickEvent;
				holder.Button3.Click -= clickEvent;
				holder.Button4.Click -= clickEvent;
			}
		}

		/// <summary>
		/// A null button gets nothing. The wrapper is recorded in _clickEvents because detaching
		/// needs the same delegate instance that was attached.
		/// </summary>
		private void AddClickEvent(TextView button, Action clickEventAction)
		{
			if (button is null)
				return;

			EventHandler eventHandler = (sender, eventArgs) =>
			{
				clickEventAction?.Invoke();
			};
			button.Click += eventHandler;
			_clickEvents.Add(eventHandler);
		}
	}
}
