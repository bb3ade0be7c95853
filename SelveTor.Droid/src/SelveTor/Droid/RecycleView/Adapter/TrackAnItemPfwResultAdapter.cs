/*
 * A RecyclerView adapter that lists tracked consignment details, or shows one placeholder row for
 * an error, a not-yet-loaded list or an empty list. UpdateModelList clears any error text,
 * reorders the incoming list and refreshes every row. GetItemViewType checks the error text first,
 * then a null list, then an empty list, and uses layout resource IDs as view types. Row taps go to
 * the IRecyclerViewButtonClick callback. Accessibility opens go to the hosting
 * TrackAnItemActivity. Each bound row starts an async sender-logo lookup that updates the row only
 * if it is still bound to the same model.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.View;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Collections.Generic;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models;
using System;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using System.Net.Http;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class TrackAnItemPfwResultAdapter : RecyclerViewAdapterBase
    {
        private readonly IRecyclerViewButtonClick _iRecyclerViewButtonClick;

        /// <summary>
        /// Holds the most recently created error-row holder, which the retry click handler reads
        /// instead of the clicked sender.
        /// </summary>
        private LoadingErrorViewHolder _loadingErrorHolder;
        private List<TrackingTorvevioAndPfwConsignmentsDetailsModel> _list;
        /// <summary>
        /// A non-blank value takes precedence over the list state in GetItemViewType.
        /// UpdateModelList resets it to empty.
        /// </summary>
        private string _errorLoadingMessage = string.Empty;

        public TrackAnItemPfwResultAdapter(Android.App.Activity activity, IRecyclerViewButtonClick iRecyclerViewButtonClick)
        {
            this.activity = activity;
            _iRecyclerViewButtonClick = iRecyclerViewButtonClick;
        }

        public override int ItemCount
        {
            get
            {
                // A null or empty list gives one row, which shows the error, blank or empty
                // layout.
                if (_list == null || _list.Count == 0)
                {
                    return 1;
                }

                return _list.Count;
            }
        }

        /// <summary>
        /// The view type ignores position, so every row shares one type. With no error and three
        /// items, positions 0 to 2 all get the recently tracked layout. Returning layout IDs lets
        /// OnCreateViewHolder inflate viewType directly.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (!string.IsNullOrWhiteSpace(_errorLoadingMessage))
            {
                return Resource.Layout.item_loading_error;
            }
            else if (_list == null)
            {
                return Resource.Layout.item_blank;
            }
            else if (_list.Count == 0)
            {
                return Resource.Layout.item_empty;
            }

            return Resource.Layout.track_an_item_pfw_recently_tracked;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.item_loading_error:
                    _loadingErrorHolder = new LoadingErrorViewHolder(view, activity);
                    // The handler is attached when the holder is created, not when it is bound, so
                    // a reused holder does not stack duplicate handlers.
                    _loadingErrorHolder.button_loading_error.Click += LoadingErrorHolderBtnLoadingError_Click;
                    return _loadingErrorHolder;
                case Resource.Layout.item_blank:
                    return new BlankViewHolder(view);
                case Resource.Layout.item_empty:
                    return new EmptyViewHolder(view, activity)
                    {
                        tv_message = { Text = StringResource.when_you_track_an_item_ }
                    };
                case Resource.Layout.track_an_item_pfw_recently_tracked:
                    var recentlyHolder = new TrackAnItemPfwRecentlyTrackedViewHolder(view, activity);

                    recentlyHolder.linear_layout_pfw_recently.Click += (c, e) =>
                    {
                        // The position is read when the click happens, so it reflects the row's
                        // current place in the reordered list. It is passed as a string together
                        // with the layout's view ID.
                        _iRecyclerViewButtonClick.ButtonClick(recentlyHolder.linear_layout_pfw_recently.Id, recentlyHolder.BindingAdapterPosition.ToString());
                    };

                    // The custom accessibility action and the separate accessibility button both
                    // lead to OpenItem, so assistive users get the same open behaviour.
                    AccCommand accCommand = new AccCommand(() =>
                    {
                        OpenItem(view);
                    });

                    ViewCompat.AddAccessibilityAction(view, "Open item", accCommand);

                    recentlyHolder.btn_acc_open.ContentDescription = StringResource.open;

                    recentlyHolder.btn_acc_open.Click += (c, e) =>
                    {
                        OpenItem(view);
                    };

                    return recentlyHolder;
                default:
                    // An unrecognised view type produces no holder.
                    return null;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            switch (viewHolder.ItemViewType)
            {
                case Resource.Layout.item_loading_error:
                    if (viewHolder is LoadingErrorViewHolder loadingErrorViewHolder)
                    {
                        loadingErrorViewHolder.text_view_loading_error.Text = _errorLoadingMessage;

                        loadingErrorViewHolder?.ShowButtonLoadingError();
                    }

                    break;
                case Resource.Layout.track_an_item_pfw_recently_tracked:
                    if (viewHolder is TrackAnItemPfwRecentlyTrackedViewHolder pfwHolder)
                    {
                        TrackingTorvevioAndPfwConsignmentsDetailsModel model = _list[position];

                        // The "unable to confirm" text is used only when the status description
                        // and the last event time are both null or empty. Otherwise the
                        // description is shown after trademark replacement.
                        string statusText = string.IsNullOrEmpty(model?.StatusDescription)
                                            && string.IsNullOrEmpty(model?.LastEventDateTime)
                            ? StringResource.unable_to_confirm_the_status_of_your_item
                            : model.StatusDescription.ReplaceUnicodeTrademarks();

                        // The tracking ID is shown at first. GetSenderLogoAsync may later replace
                        // it with the sender name from the logo lookup.
                        pfwHolder.text_view_pfw_id_or_name.Text = model.TrackingId;

                        if (string.IsNullOrWhiteSpace(model.DocumentType))
                        {
                            pfwHolder.text_pfw_document_type.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            pfwHolder.text_pfw_document_type.Visibility = ViewStates.Visible;
                            pfwHolder.text_pfw_document_type.Text = model?.DocumentType;
                        }

                        pfwHolder.text_view_pfw_delivery_estimate.Text = statusText;

                        //Use default logo before load sendername logo to avoid blank space
                        pfwHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.rounded_square);

                        // The margin is applied to the top, right and bottom edges, with none on
                        // the left. The cast to int truncates any fractional pixel value.
                        int marginDp = (int)ResourcesHelper.GetDimension(activity, Resource.Dimension.text_margin_20);

                        LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

                        layoutParams.SetMargins(0, marginDp, marginDp, marginDp);

                        pfwHolder.layout_pfw_tracking_details.LayoutParameters = layoutParams;

                        // Get name to change and get logo sender name
                        GetSenderLogoAsync(pfwHolder, model);
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns null when the list is null or empty. Otherwise it indexes the reordered list
        /// directly.
        /// </summary>
        public TrackingTorvevioAndPfwConsignmentsDetailsModel GetMailPiecesModelByPosition(int position)
        {
            if (_list != null && _list.Count > 0)
            {
                return _list[position];
            }

            return null;
        }

        public void UpdateModelList(List<TrackingTorvevioAndPfwConsignmentsDetailsModel> list)
        {
            _errorLoadingMessage = string.Empty;

            // Rows follow the reordered list, not the caller's order. Positions given to callbacks
            // and to OnItemOpen index this reordered copy.
            _list = list.ReorderTorvevioMailList();

            NotifyDataSetChanged();
        }

        /// <summary>
        /// The retry button turns 180 degrees over 500 ms. Only after the animation ends are the
        /// click reported and the button hidden. The error text is hidden at once.
        /// </summary>
        private void LoadingErrorHolderBtnLoadingError_Click(object sender, EventArgs e)
        {
            if (_loadingErrorHolder?.button_loading_error != null)
            {
                _loadingErrorHolder?.button_loading_error?.Animate()
                                                          ?.Rotation(180)
                                                          ?.SetDuration(500)
                                                          ?.WithEndAction(new Java.Lang.Runnable(() =>
                                                          {
                                                              _iRecyclerViewButtonClick?.ButtonClick(_loadingErrorHolder.button_loading_error.Id);
                                                              _loadingErrorHolder?.HideButtonLoadingError();
                                                          }));
            }

            if (_loadingErrorHolder?.text_view_loading_error != null)
            {
                _loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Gone;
            }
        }

        private async void GetSenderLogoAsync(TrackAnItemPfwRecentlyTrackedViewHolder viewHolder, TrackingTorvevioAndPfwConsignmentsDetailsModel model)
        {
            string senderName = GetSenderName(model);

            if (string.IsNullOrEmpty(senderName))
            {
                return;
            }

            // This await can finish after the holder has been scrolled away and rebound to another
            // item.
            SenderLogoDetails detail = await MonkeyCacheTrackAnItem.GetSenderLogoDetails(HttpClientHelper.Instance, senderName);

            int boundPosition = viewHolder.BindingAdapterPosition;

            // The row is treated as stale unless the holder still sits at a valid position whose
            // current model is the same reference captured at bind time. For example, if a holder
            // for model A is rebound to model B before the response arrives, the list entry
            // differs from A. The method then returns without touching the views.
            if (boundPosition == RecyclerView.NoPosition || _list == null || boundPosition >= _list.Count || _list[boundPosition] != model)
            {
                return;
            }

            // A null result leaves the default logo and the tracking ID in place.
            if (detail != null)
            {
                if (detail.SenderLogo != null)
                {
                    // The logo bytes are decoded to a 250 by 250 bitmap.
                    viewHolder.image_view_sender_logo.SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(detail.SenderLogo, 250, 250));
                }
                else
                {
                    viewHolder.image_view_sender_logo.SetImageResource(Resource.Drawable.rounded_square);
                }

                viewHolder.text_view_pfw_id_or_name.Text = detail.SenderName;
            }
        }

        /// <summary>
        /// Returns the tracking ID, or an empty string when the model or its ID is missing. An
        /// empty string makes GetSenderLogoAsync skip the lookup.
        /// </summary>
        private string GetSenderName(TrackingTorvevioAndPfwConsignmentsDetailsModel model)
        {
            string senderName = string.Empty;

            if (!string.IsNullOrEmpty(model?.TrackingId))
            {
                senderName = model.TrackingId;
            }

            return senderName;
        }

        private void OpenItem(View view)
        {
            // A null position means the view's adapter position could not be resolved, so nothing
            // opens. Opening also happens only when the host is a TrackAnItemActivity.
            int? position = view.GetAdapterPosition();

            if (position != null)
            {
                if (activity is TrackAnItemActivity trackAnItemActivity)
                {
                    trackAnItemActivity.OnItemOpen((int)position);
                }
            }
        }

        /// <summary>
        /// The parameter is not read. Every row is rebound from the current list.
        /// </summary>
        public void UpdateMailPiecesModel(TrackingTorvevioAndPfwConsignmentsDetailsModel mailPiecesParam)
        {
            NotifyDataSetChanged();
        }
    }
}
