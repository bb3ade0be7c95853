/*
 * Lists tracking results as rows, with a single status row while there are none. A non-blank error
 * message shows the error layout, a null list shows the loading row, and an empty list shows the
 * empty message. SetErrorLoadingString and UpdateModelList switch between these states by setting
 * the message and the list together before rebinding. Row taps go to the IRecyclerViewButtonClick
 * callback with the row position. Open and delete, from the hidden buttons or accessibility
 * actions, go to the hosting TrackAnItemActivity. Each bind also starts a cached sender lookup
 * keyed by the tracking id, applied only if the holder still shows that model.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.Core.View.Accessibility;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Fragments;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Linq;
using AView = Android.Views.View;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class TrackAnItemTorvevioResultAdapter : RecyclerViewAdapterBase
    {
        #region Fields

        /// <summary>
        /// Receives the tapped view's id and an argument: the row position as a string for row
        /// taps, or an empty array for the retry button.
        /// </summary>
        readonly IRecyclerViewButtonClick iRecyclerViewButtonClick;

        bool _eventsIsLoading;

        /// <summary>
        /// When non-blank, the error row is shown whatever the list holds; UpdateModelList clears
        /// it.
        /// </summary>
        string errorLoadingMessage = string.Empty;

        /// <summary>
        /// The most recently created error holder. SetErrorLoadingString updates it directly, and
        /// FreeMemoryLeaks detaches its click handler.
        /// </summary>
        LoadingErrorViewHolder loadingErrorHolder;
        AView view;

        /// <summary>
        /// Null means still loading and empty means no items; rows follow the order produced by
        /// ReorderTorvevioMailList.
        /// </summary>
        List<TrackingTorvevioDetailsModel> list;

        #endregion

        #region Constructor

        /// <summary>
        /// activity is the field inherited from RecyclerViewAdapterBase; OpenItem and DeleteItem
        /// reach the host screen through it.
        /// </summary>
        public TrackAnItemTorvevioResultAdapter(Activity activity, IRecyclerViewButtonClick iRecyclerViewButtonClick)
        {
            this.activity = activity;
            this.iRecyclerViewButtonClick = iRecyclerViewButtonClick;
        }

        #endregion

        /// <summary>
        /// Returns 1 for both a null and an empty list, for the single error, loading or empty row.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (list == null || list.Count == 0)
                    return 1;
                return list.Count;
            }
        }

        public override int GetItemViewType(int position)
        {
            // The order matters. An error message beats everything, a null list means still
            // loading, and an empty list means nothing was tracked. ItemCount is 1 in all
            // three cases, so a single such row is shown.
            if (!string.IsNullOrWhiteSpace(errorLoadingMessage))
                return Resource.Layout.view_loading_error;

            if (list == null)
                return Resource.Layout.recycle_item_loading;

            if (list.Count == 0)
                return Resource.Layout.recycle_item_empty;

            return Resource.Layout.track_an_item_torvevio_recently_tracked_item;
        }

        /// <summary>
        /// viewType is the layout id chosen by GetItemViewType, so the same value drives both the
        /// inflation and the holder built below.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            var height = view.Height;

            switch (viewType)
            {
                //Load Error
                case Resource.Layout.view_loading_error:
                    {
                        // Each new error holder overwrites the field and gets its own Click
                        // subscription.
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
                        // The empty row's text is set here at creation, since OnBindViewHolder
                        // does nothing for this type.
                        var emptyHolder = new EmptyViewHolder(view, activity)
                        {
                            tv_message = { Text = StringResource.when_you_track_an_item_ }
                        };
                        return emptyHolder;
                    }
                //Row
                case Resource.Layout.track_an_item_torvevio_recently_tracked_item:
                    {
                        var recentlyHolder = new TrackAnItemTorvevioRecentlyTrackedViewHolder(view, activity);

                        // BindingAdapterPosition is read at tap time, so it follows moves and
                        // removals. It is -1 (RecyclerView.NoPosition) while the holder is
                        // unbound, and that value would be passed as "-1".
                        recentlyHolder.linear_layout_torvevio_recently.Click += (a, c) => iRecyclerViewButtonClick.ButtonClick(recentlyHolder.linear_layout_torvevio_recently.Id, recentlyHolder.BindingAdapterPosition.ToString());

                        // Accessibility actions are added to the row view under these labels. They
                        // call the same DeleteItem and OpenItem as the hidden buttons below.
                        var deleteAccButton = new AccCommand(() =>
                        {
                            DeleteItem(recentlyHolder.ItemView);
                        });
                        ViewCompat.AddAccessibilityAction(view, "Delete item", deleteAccButton);

                        var openAccButton = new AccCommand(() =>
                        {
                            OpenItem(recentlyHolder.ItemView, recentlyHolder);
                        });
                        ViewCompat.AddAccessibilityAction(view, "Open item", openAccButton);

                        // The hidden buttons take their spoken descriptions from string resources,
                        // while the action labels above are fixed English text.
                        recentlyHolder.btn_acc_open.ContentDescription = StringResource.open;
                        recentlyHolder.btn_acc_delete.ContentDescription = StringResource.delete;

                        recentlyHolder.btn_acc_open.Click += (a, c) =>
                        {
                            OpenItem(recentlyHolder.ItemView, recentlyHolder);
                        };

                        recentlyHolder.btn_acc_delete.Click += (a, c) =>
                        {
                            DeleteItem(recentlyHolder.ItemView);
                        };

                        return recentlyHolder;
                    }


            }

            // Any other view type yields null.
            return null;
        }

        /// <summary>
        /// Detaches the retry handler from the last created error holder only; any earlier error
        /// holders keep theirs.
        /// </summary>
        public void FreeMemoryLeaks()
        {
            if (loadingErrorHolder != null)
            {
                loadingErrorHolder.button_loading_error.Click -= LoadingErrorHolderBtnLoadingError_Click;
            }
        }

        /// <summary>
        /// Resolves the row's position from its view when the action fires and passes it to
        /// TrackAnItemActivity.OnItemOpen. Nothing happens when no position is found or the
        /// activity is of another type.
        /// </summary>
        private void OpenItem(AView view, TrackAnItemTorvevioRecentlyTrackedViewHolder recentlyHolder)
        {
            var isDelivered = string.IsNullOrEmpty(recentlyHolder.text_view_torvevio_delivery_estimate.Text);
            var actualPosition = RecyclerviewHelper.GetAdapterPosition(view);
            if (actualPosition.HasValue)
            {
                (activity as TrackAnItemActivity)?.OnItemOpen(actualPosition.Value);
            }
        }

        /// <summary>
        /// Same position lookup as OpenItem, but the result goes to
        /// TrackAnItemActivity.OnItemDelete.
        /// </summary>
        private void DeleteItem(AView view)
        {
            var actualPosition = RecyclerviewHelper.GetAdapterPosition(view);
            if (actualPosition.HasValue)
            {
                (activity as TrackAnItemActivity)?.OnItemDelete(actualPosition.Value);
            }
        }

        /// <summary>
        /// Only the error and row types need binding; the loading and empty rows are complete once
        /// created.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            switch (viewHolder.ItemViewType)
            {
                case Resource.Layout.view_loading_error:
                    var errorHolder = viewHolder as LoadingErrorViewHolder;
                    if (errorHolder != null)
                    {
                        errorHolder.text_view_loading_error.Text = errorLoadingMessage;
                        // The retry button is shown again on each bind, since its click handler
                        // hides it.
                        errorHolder.ShowButtonLoadingError();
                    }
                    break;
                case Resource.Layout.track_an_item_torvevio_recently_tracked_item:
                    var recentlyHolder = viewHolder as TrackAnItemTorvevioRecentlyTrackedViewHolder;
                    if (recentlyHolder != null)
                    {
                        var model = list[position];

                        string stringStatus = null;

                        // When both the status description and the last event time are empty, the
                        // generic "unable to confirm" text is used. Otherwise the status
                        // description is shown with its trademark symbols replaced.
                        if (string.IsNullOrEmpty(model?.StatusDescription) && string.IsNullOrEmpty(model?.LastEventDateTime))
                        {
                            stringStatus = StringResource.unable_to_confirm_the_status_of_your__item;
                        }
                        else
                        {
                            stringStatus = Utilities.ReplaceUnicodeTrademarks(model.StatusDescription);
                        }

                        // The title starts as the tracking id; GetSenderLogoAsync may replace it
                        // with the sender name.
                        recentlyHolder.text_view_torvevio_id_or_name.Text = model.TrackingId;
                        recentlyHolder.text_torvevio_document_type.Text = model?.DocumentType;

                        recentlyHolder.text_view_torvevio_delivery_estimate.Text = stringStatus;
                        // Resets to the droplet so a recycled holder does not keep another row's
                        // logo while the lookup runs.
                        recentlyHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);

                        // The margins are 0 on the left and the 16dp dimension resource on top,
                        // right and bottom.
                        var paddingtb = (int)ResourcesHelper.GetDimension(activity, Resource.Dimension.margin_16dp);
                        var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                        layoutParams.SetMargins(0, paddingtb, paddingtb, paddingtb);

                        recentlyHolder.layout_torvevio_tracking_details.LayoutParameters = layoutParams;

                        GetSenderLogoAsync(recentlyHolder, model);
                    }
                    break;
            }
        }

        /// <summary>
        /// Removes only the first item with the same TrackingId and signals the removal with
        /// NotifyItemRemoved, so only that row animates out. An unknown id changes nothing.
        /// </summary>
        public void RemoveItem(TrackingTorvevioDetailsModel mailPieces)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].TrackingId == mailPieces.TrackingId)
                {
                    list.RemoveAt(i);
                    NotifyItemRemoved(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces the first item with the same TrackingId in place and refreshes only that row.
        /// With no match, FirstOrDefault gives null, IndexOf normally yields -1, and the list is
        /// left alone.
        /// </summary>
        public void UpdateItem(TrackingTorvevioDetailsModel mailPieces)
        {
            var item = list.FirstOrDefault(x => x.TrackingId.Equals(mailPieces.TrackingId));
            var index = list.IndexOf(item);
            if (index != -1)
            {
                list[index] = mailPieces;
                NotifyItemChanged(index);
            }
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise position is used as an index directly,
        /// so it must lie within the list.
        /// </summary>
        public TrackingTorvevioDetailsModel GetMailPiecesModelByPosition(int position)
        {
            if (list != null && list.Count > 0)
            {
                return list[position];
            }
            return null;
        }

        /// <summary>
        /// Stores the message and an empty list, so ItemCount is 1 and GetItemViewType picks the
        /// error layout. An existing error holder also has its text and retry button made visible
        /// right away.
        /// </summary>
        public void SetErrorLoadingString(string errorString)
        {
            if (loadingErrorHolder?.text_view_loading_error != null)
                loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Visible;
            loadingErrorHolder?.ShowButtonLoadingError();
            errorLoadingMessage = errorString;
            list = new List<TrackingTorvevioDetailsModel>();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// True only when real rows exist, not while the loading, empty or error row is shown.
        /// </summary>
        internal bool HasItems()
        {
            return list != null && list.Count > 0;
        }

        public void UpdateModelList(List<TrackingTorvevioDetailsModel> list)
        {
            // Clearing the message first lets the rows replace the error row.
            errorLoadingMessage = string.Empty;

            // The incoming list is stored in the order given by ReorderTorvevioMailList, so positions
            // refer to that order.
            this.list = TrackingHelper.ReorderTorvevioMailList(list);

            NotifyDataSetChanged();
        }

        /// <summary>
        /// Hides the error text at once, then spins the retry button to 180 degrees over 500 ms.
        /// Only when the animation ends is the retry passed to the callback with the button id and
        /// an empty argument array, and then the button is hidden.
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
                    iRecyclerViewButtonClick?.ButtonClick(loadingErrorHolder.button_loading_error.Id, new string[0]);
                    loadingErrorHolder?.HideButtonLoadingError();
                }));
            }
            if (loadingErrorHolder?.text_view_loading_error != null)
                loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Started without awaiting by OnBindViewHolder and keyed by the tracking id. With no id,
        /// it returns and the droplet set during binding stays.
        /// </summary>
        async void GetSenderLogoAsync(TrackAnItemTorvevioRecentlyTrackedViewHolder viewHolder, TrackingTorvevioDetailsModel model)
        {
            var senderName = GetSenderName(model);

            if (string.IsNullOrEmpty(senderName))
            {
                return;
            }

            var senderDetails = await MonkeyCacheTrackAnItem.GetSenderLogoDetails(HttpClientHelper.ImpersonateBrowserInstance, senderName);

            // After the await, the holder may be unbound or rebound. A negative or out-of-range
            // position, or a different model at that position, means the result belongs to another
            // row, so it is dropped. Example: a holder whose row was removed reports -1 and
            // nothing is applied.
            var boundPosition = viewHolder.BindingAdapterPosition;
            if (boundPosition < 0 || list == null || boundPosition >= list.Count || list[boundPosition] != model)
            {
                return;
            }

            if (senderDetails != null)
            {
                if (senderDetails.SenderLogo != null)
                {
                    // The logo bytes are converted with 250 and 250 as the size arguments; when
                    // there is no logo, the droplet is shown.
                    viewHolder.image_view_sender_logo.SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(senderDetails.SenderLogo, 250, 250));
                }
                else
                {
                    viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.img_droplet);
                }
                // The sender name from the lookup replaces the tracking id shown as the title.
                viewHolder.text_view_torvevio_id_or_name.Text = senderDetails.SenderName;
            }
        }

        /// <summary>
        /// Uses the tracking id as the lookup key, or an empty string when the model or its id is
        /// null or empty.
        /// </summary>
        string GetSenderName(TrackingTorvevioDetailsModel model)
        {
            var senderName = string.Empty;
            if (!string.IsNullOrEmpty(model?.TrackingId))
            {
                senderName = model.TrackingId;
            }
            return senderName;
        }

        /// <summary>
        /// Clears the loading flag and rebinds every row.
        /// </summary>
        public void UpdateMailPiecesModel(TrackingTorvevioDetailsModel mailPiecesParam)
        {
            _eventsIsLoading = false;
            NotifyDataSetChanged();
        }
    }
}
