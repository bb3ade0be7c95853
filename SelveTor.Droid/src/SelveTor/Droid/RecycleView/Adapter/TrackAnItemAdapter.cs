using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Activities;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using AView = Android.Views.View;
using ColorHelper = Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// Main list of the track an item screen. Position 0 is always the header with the tracking
    /// code input; below it come the recently tracked items, or a single error, loading or empty
    /// row. Item positions are therefore one more than their index in the list.
    /// </summary>
    public class TrackAnItemAdapter : RecyclerViewAdapterBase
    {
        #region Fields

        private const int BarcodeCameraResultCode = 123;
        private const int HeaderRows = 1;

        /// <summary>
        /// When off, rows keep the placeholder logo and no sender lookup is made. The result
        /// adapters read the same flag.
        /// </summary>
        public static bool SendersLogosEnabled { get; set; } = true;

        readonly IRecyclerViewButtonClick iRecyclerViewButtonClick;

        /// <summary>
        /// A null list means the history is still loading; an empty list means nothing has been
        /// tracked yet.
        /// </summary>
        List<MailPieces> list;
        string errorLoadingMessage = string.Empty;

        TrackAnItemHeaderViewHolder headerHolder;
        LoadingErrorViewHolder loadingErrorHolder;
        readonly List<RecyclerViewHolderBase> createdHolders = new List<RecyclerViewHolderBase>();

        public string receivedReferenceNumber;
        public bool hasBarCodeScanResult;
        public bool hasOCRScannedResult;

        /// <summary>
        /// Set after a pull to refresh; the next bind of the first item moves the screen reader
        /// focus onto it and clears the flag.
        /// </summary>
        public bool sendFocusToFirstItem;

        #endregion

        #region Constructor

        public TrackAnItemAdapter(Activity activity, IRecyclerViewButtonClick iRecyclerViewButtonClick)
        {
            this.activity = activity;
            this.iRecyclerViewButtonClick = iRecyclerViewButtonClick;
        }

        #endregion

        /// <summary>
        /// The header plus either every item or the one row standing for the error, loading or
        /// empty state.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(errorLoadingMessage) || list == null || list.Count == 0)
                    return HeaderRows + 1;
                return HeaderRows + list.Count;
            }
        }

        public override int GetItemViewType(int position)
        {
            if (position == 0)
                return Resource.Layout.track_an_item_header;

            // An error message beats everything, a null list means still loading, and an empty
            // list means nothing was tracked.
            if (!string.IsNullOrWhiteSpace(errorLoadingMessage))
                return Resource.Layout.view_loading_error;

            if (list == null)
                return Resource.Layout.recycle_item_loading;

            if (list.Count == 0)
                return Resource.Layout.recycle_item_empty;

            return Resource.Layout.track_an_item_recently_tracked_item;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            AView view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                //Header
                case Resource.Layout.track_an_item_header:
                    {
                        headerHolder = new TrackAnItemHeaderViewHolder(view, activity, ScanBarcode);
                        headerHolder.button_your_track_delivery.Click += HeaderHolderTrackButton_Click;
                        createdHolders.Add(headerHolder);
                        return headerHolder;
                    }

                //Load Error
                case Resource.Layout.view_loading_error:
                    {
                        loadingErrorHolder = new LoadingErrorViewHolder(view, activity);
                        loadingErrorHolder.button_loading_error.Click += LoadingErrorHolderBtnLoadingError_Click;
                        return loadingErrorHolder;
                    }

                //Loading
                case Resource.Layout.recycle_item_loading:
                    {
                        return new BlankViewHolder(view);
                    }

                //Empty
                case Resource.Layout.recycle_item_empty:
                    {
                        var emptyHolder = new EmptyViewHolder(view, activity)
                        {
                            tv_message = { Text = StringResource.when_you_track_an_item_ }
                        };
                        return emptyHolder;
                    }

                //Row
                case Resource.Layout.track_an_item_recently_tracked_item:
                    {
                        var recentlyHolder = new TrackAnItemRecentlyTrackedViewHolder(view, activity);
                        recentlyHolder.ll_checkbox.Visibility = ViewStates.Gone;
                        recentlyHolder.iv_arrow.Visibility = ViewStates.Visible;
                        recentlyHolder.viewDividerDelete.Visibility = ViewStates.Invisible;
                        recentlyHolder.viewDividerTrack.Visibility = ViewStates.Visible;

                        // The position is read when the click happens, not when the holder is
                        // created, so it stays correct after items are removed.
                        recentlyHolder.linear_layout_recently.Click += (a, c) => RowClick(recentlyHolder.BindingAdapterPosition);

                        // The custom accessibility actions give screen reader users open and
                        // delete without swiping.
                        var deleteAccButton = new AccCommand(() =>
                        {
                            DeleteItem(view);
                        });
                        ViewCompat.AddAccessibilityAction(view, "Delete item", deleteAccButton);

                        var openAccButton = new AccCommand(() =>
                        {
                            OpenItem(view);
                        });
                        ViewCompat.AddAccessibilityAction(view, "Open item", openAccButton);

                        recentlyHolder.btn_acc_open.ContentDescription = StringResource.open;
                        recentlyHolder.btn_acc_delete.ContentDescription = StringResource.delete;

                        recentlyHolder.btn_acc_open.Click += (a, c) =>
                        {
                            OpenItem(view);
                        };

                        recentlyHolder.btn_acc_delete.Click += (a, c) =>
                        {
                            DeleteItem(view);
                        };

                        createdHolders.Add(recentlyHolder);
                        return recentlyHolder;
                    }
            }

            // Returns null for a view type not handled above.
            return null;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            switch (viewHolder.ItemViewType)
            {
                case Resource.Layout.track_an_item_header:
                    // The recently tracked heading and swipe hint only make sense above items.
                    headerHolder.ll_swipe_info_wrapper.Visibility = HasItems() ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case Resource.Layout.view_loading_error:
                    var errorHolder = viewHolder as LoadingErrorViewHolder;
                    if (errorHolder != null)
                    {
                        errorHolder.text_view_loading_error.Text = errorLoadingMessage;
                        errorHolder.ShowButtonLoadingError();
                    }
                    break;
                case Resource.Layout.track_an_item_recently_tracked_item:
                    var recentlyHolder = viewHolder as TrackAnItemRecentlyTrackedViewHolder;
                    if (recentlyHolder != null)
                    {
                        BindRecentlyTracked(recentlyHolder, list[position - HeaderRows]);

                        if (position == HeaderRows && sendFocusToFirstItem)
                        {
                            sendFocusToFirstItem = false;
                            TalkBackHelper.SendFocus(recentlyHolder.linear_layout_recently);
                        }
                    }
                    break;
            }
        }

        private void BindRecentlyTracked(TrackAnItemRecentlyTrackedViewHolder recentlyHolder, MailPieces model)
        {
            string stringStatus;

            // An item read from local storage always gets the "unable to confirm" text.
            if (model.IsSqlItem || (string.IsNullOrWhiteSpace(model?.Summary?.StatusDescription) && string.IsNullOrWhiteSpace(model?.Summary?.LastEventDateTime)) && string.IsNullOrWhiteSpace(model?.StatusCategory))
            {
                stringStatus = StringResource.unable_to_confirm_the_status_of_your__item;
            }
            else if (!string.IsNullOrEmpty(model.StatusCategory))
            {
                stringStatus = Utilities.ReplaceUnicodeTrademarks(model.StatusCategory);
            }
            else
            {
                stringStatus = Utilities.ReplaceUnicodeTrademarks(model.Summary.StatusDescription);
            }

            recentlyHolder.tv_MailpieceID.Text = model.MailPieceId;
            recentlyHolder.text_view_id_or_name.Text = string.IsNullOrWhiteSpace(model.Alias) ? model.MailPieceId : model.Alias;

            if (!model.HasBeenVisited)
            {
                recentlyHolder.ll_newly_added.Visibility = ViewStates.Visible;
                recentlyHolder.ll_newly_added.SetBackgroundResource(Resource.Drawable.background_track_an_item_recently_tracked_newly_added);
                recentlyHolder.tv_newly_added.Text = StringResource.newly_added;
                recentlyHolder.tv_newly_added.SetTextColor(ResourcesHelper.GetColor(activity, Resource.Color.white));
            }
            else
            {
                recentlyHolder.ll_newly_added.Visibility = ViewStates.Gone;
            }

            if (TrackingHelper.IsDeliveredOrHasNoEdw(model))
            {
                recentlyHolder.text_view_delivery_estimate.Visibility = ViewStates.Gone;
            }
            else
            {
                recentlyHolder.text_view_delivery_estimate.Visibility = ViewStates.Visible;
                recentlyHolder.text_view_delivery_estimate.Text = TrackingHelper.RefreshItemHistoryEDW(model?.EstimatedDelivery);
            }

            // Resets the logo and hides the sender name before the lookup, so a reused holder does
            // not show the previous item's sender.
            recentlyHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
            recentlyHolder.text_view_sender_name.Visibility = ViewStates.Gone;

            var paddingtb = (int)ResourcesHelper.GetDimension(activity, Resource.Dimension.margin_16dp);
            var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.SetMargins(0, paddingtb, paddingtb, paddingtb);
            recentlyHolder.layout_tracking_details.LayoutParameters = layoutParams;

            if (SendersLogosEnabled)
            {
                GetSenderLogoAsync(recentlyHolder, model);
            }

            if (TrackingHelper.IsFirstOrSecondClass(model))
            {
                recentlyHolder.ll_untracked_service.Visibility = ViewStates.Visible;
                recentlyHolder.ll_untracked_service.SetBackgroundResource(Resource.Drawable.background_track_an_item_recently_tracked_untracked);
                recentlyHolder.tv_tracking_service.Visibility = ViewStates.Visible;

                FontHelper.SetStyle(activity, recentlyHolder.tv_untracked_service, StringResource.untracked_service, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
                FontHelper.SetStyle(activity, recentlyHolder.tv_tracking_service, StringResource.first_or_second_class_item, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

                recentlyHolder.text_event_status.Visibility = ViewStates.Gone;
            }
            else
            {
                recentlyHolder.ll_untracked_service.Visibility = ViewStates.Gone;
                var productName = model?.Summary?.ProductName;
                if (!string.IsNullOrWhiteSpace(productName))
                {
                    recentlyHolder.tv_tracking_service.Visibility = ViewStates.Visible;
                    FontHelper.SetStyle(activity, recentlyHolder.tv_tracking_service, productName, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
                }
                else
                {
                    recentlyHolder.tv_tracking_service.Visibility = ViewStates.Gone;
                }
                FontHelper.SetStyle(activity, recentlyHolder.text_event_status, stringStatus, FontSizeType.Medium, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);
                recentlyHolder.text_event_status.Visibility = ViewStates.Visible;
            }
        }

        #region Clicks

        /// <summary>
        /// A stored no-tracking row is looked up again by its position, so a result replaces the
        /// stored row; any other row is tracked by its mail piece id.
        /// </summary>
        private void RowClick(int position)
        {
            MailPieces model = GetMailPiecesModelByPosition(position);
            if (model == null)
                return;

            HideKeyboardHandler?.Invoke(this, EventArgs.Empty);

            if (model.IsSqlItem)
            {
                iRecyclerViewButtonClick?.ButtonClick(Resource.Id.btn_view_details, new[] { position.ToString() });
            }
            else
            {
                iRecyclerViewButtonClick?.ButtonClick(Resource.Id.btnTrackAnItem, new[] { model.MailPieceId });
            }
        }

        private void OpenItem(AView view)
        {
            // The position is read when the action runs, so the row that is bound now is the one
            // acted on; a view no longer in the list does nothing.
            if (RecyclerviewHelper.GetAdapterPosition(view) is int position && position != RecyclerView.NoPosition)
            {
                (activity as TrackAnItemActivity)?.OnItemOpen(position);
            }
        }

        private void DeleteItem(AView view)
        {
            // The position is read when the action runs, so the row that is bound now is the one
            // acted on; a view no longer in the list does nothing.
            if (RecyclerviewHelper.GetAdapterPosition(view) is int position && position != RecyclerView.NoPosition)
            {
                (activity as TrackAnItemActivity)?.OnItemDelete(position);
            }
        }

        private void HeaderHolderTrackButton_Click(object sender, EventArgs e)
        {
            TrackAnItemClick(GetEditTextReferenceNumberText());
        }

        /// <summary>
        /// The scan icon at the end of the input opens the barcode camera; the screen reads the
        /// result in OnActivityResult.
        /// </summary>
        private void ScanBarcode()
        {
            HideKeyboardHandler?.Invoke(this, EventArgs.Empty);
            iRecyclerViewButtonClick?.ButtonClick(Resource.Id.btnCamera, new string[0]);
            activity?.StartActivityForResult(new Intent(activity, typeof(CameraBarcodeScannerActivity)), BarcodeCameraResultCode);
        }

        /// <summary>
        /// The button spins 180 degrees over 500 ms; the history is asked for again only after the
        /// animation ends, and the button is then hidden. The error text is hidden at once.
        /// </summary>
        void LoadingErrorHolderBtnLoadingError_Click(object sender, EventArgs e)
        {
            if (loadingErrorHolder?.button_loading_error != null)
            {
                loadingErrorHolder?.button_loading_error
                ?.Animate()
                ?.Rotation(180)
                ?.SetDuration(500)
                ?.WithEndAction(new Java.Lang.Runnable(() =>
                {
                    // The screen reloads the tracking history for this id.
                    iRecyclerViewButtonClick?.ButtonClick(Resource.Id.viewGreenCredentials, new string[0]);
                    loadingErrorHolder?.HideButtonLoadingError();
                }));
            }
            if (loadingErrorHolder?.text_view_loading_error != null)
                loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Gone;
        }

        #endregion

        #region Header input

        /// <summary>
        /// Shows the reference in the input, then asks the screen to track it.
        /// </summary>
        public void TrackAnItemClick(string referenceNumber)
        {
            HideKeyboardHandler?.Invoke(this, EventArgs.Empty);
            UpdateEditTextTrackYourItem(referenceNumber);
            iRecyclerViewButtonClick?.ButtonClick(Resource.Id.btnTrackAnItem, new[] { referenceNumber });
        }

        public void UpdateEditTextTrackYourItem(string referenceNumber)
        {
            if (headerHolder?.TrackingNumberInput?.Input != null)
            {
                headerHolder.TrackingNumberInput.Input.Text = referenceNumber;
            }
        }

        public string GetEditTextReferenceNumberText()
        {
            return headerHolder?.TrackingNumberInput?.Input?.Text;
        }

        public void SetInputErrorMode()
        {
            headerHolder?.SetTextInputErrorMode();
        }

        public void clearInputField()
        {
            receivedReferenceNumber = null;
            hasBarCodeScanResult = false;
            hasOCRScannedResult = false;
            UpdateEditTextTrackYourItem(string.Empty);
        }

        #endregion

        #region List

        /// <summary>
        /// Returns null for the header, for state rows and for positions outside the list.
        /// </summary>
        public MailPieces GetMailPiecesModelByPosition(int position)
        {
            int index = position - HeaderRows;
            if (list != null && index >= 0 && index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        internal bool HasItems()
        {
            return list != null && list.Count > 0;
        }

        public void UpdateModelList(List<MailPieces> list)
        {
            errorLoadingMessage = string.Empty;
            this.list = list;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Replaces the item with the same mail piece id; nothing changes when there is none.
        /// </summary>
        public void UpdateItem(MailPieces mailPieces)
        {
            int index = list?.FindIndex(x => x.MailPieceId == mailPieces?.MailPieceId) ?? -1;
            if (index != -1)
            {
                list[index] = mailPieces;
                NotifyItemChanged(index + HeaderRows);
            }
        }

        /// <summary>
        /// Removes the first item with the same mail piece id. Removing the last item redraws the
        /// whole list so the empty row and the header heading update.
        /// </summary>
        public void RemoveItem(MailPieces mailPieces)
        {
            int index = list?.FindIndex(x => x.MailPieceId == mailPieces?.MailPieceId) ?? -1;
            if (index == -1)
                return;

            list.RemoveAt(index);

            if (list.Count == 0)
            {
                NotifyDataSetChanged();
            }
            else
            {
                NotifyItemRemoved(index + HeaderRows);
            }
        }

        /// <summary>
        /// Replaces the list with an empty one, so that HasItems is false while the error is shown.
        /// </summary>
        public void SetErrorLoadingString(string errorString)
        {
            if (loadingErrorHolder?.text_view_loading_error != null)
                loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Visible;
            loadingErrorHolder?.ShowButtonLoadingError();
            errorLoadingMessage = errorString;
            list = new List<MailPieces>();
            NotifyDataSetChanged();
        }

        #endregion

        async void GetSenderLogoAsync(TrackAnItemRecentlyTrackedViewHolder viewHolder, MailPieces model)
        {
            var senderName = model?.Preadvice?.SenderName;

            if (string.IsNullOrEmpty(senderName))
            {
                return;
            }

            var senderDetails = await MonkeyCacheTrackAnItem.GetSenderLogoDetails(HttpClientHelper.ImpersonateBrowserInstance, senderName);
            if (viewHolder.tv_MailpieceID.Text != model.MailPieceId)
            {
                return;
            }
            if (senderDetails != null)
            {
                Bitmap bitmap = null;
                if (senderDetails.SenderLogo != null)
                {
                    try
                    {
                        bitmap = ConvertionHelper.ConvertByteArrayToBitmap(senderDetails.SenderLogo, 250, 250);
                    }
                    catch (Exception)
                    {
                        bitmap = null;
                    }
                }

                if (bitmap != null)
                {
                    viewHolder.image_view_sender_logo.SetImageBitmap(bitmap);
                }
                else
                {
                    viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
                }

                viewHolder.text_view_sender_name.Text = string.IsNullOrWhiteSpace(senderDetails.SenderName) ? string.Empty : senderDetails.SenderName;
                viewHolder.text_view_sender_name.Visibility = string.IsNullOrWhiteSpace(senderDetails.SenderName) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        /// <summary>
        /// Detaches the handlers this adapter added and frees every holder it created.
        /// </summary>
        public void FreeMemoryLeaks()
        {
            if (headerHolder != null)
            {
                headerHolder.button_your_track_delivery.Click -= HeaderHolderTrackButton_Click;
            }

            if (loadingErrorHolder != null)
            {
                loadingErrorHolder.button_loading_error.Click -= LoadingErrorHolderBtnLoadingError_Click;
            }

            foreach (var holder in createdHolders)
            {
                holder.FreeMemoryLeaks();
            }
            createdHolders.Clear();

            headerHolder = null;
            loadingErrorHolder = null;
        }
    }
}
