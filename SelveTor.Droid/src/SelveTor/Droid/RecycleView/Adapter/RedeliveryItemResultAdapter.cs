/*
 * Feeds a RecyclerView with redelivery results and switches the whole list between four row kinds:
 * an error row with a retry button, a loading placeholder when the list is null, an empty-state
 * row when the list is empty, and one result row per model. The view type is the layout resource
 * id itself, so OnCreateViewHolder inflates it directly and OnBindViewHolder switches on it. Row
 * taps and the retry button are passed to the IRecyclerViewButtonClick callback with the tapped
 * view's id. UpdateModelList swaps in a new list and redraws every row.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using Activity = Android.App.Activity;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class RedeliveryItemResultAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// A null list means results are still loading and an empty list means none were found;
        /// GetItemViewType and ItemCount both rely on this distinction.
        /// </summary>
        private List<TrackingTorvevioAndPfwConsignmentsDetailsModel> _list;
        private readonly IRecyclerViewButtonClick _iRecyclerViewButtonClick;
        private LoadingErrorViewHolder _loadingErrorHolder;
        private string _errorLoadingMessage = string.Empty;
        /// <summary>
        /// Row count used when a single state row (placeholder or empty view) stands in for the
        /// list.
        /// </summary>
        private const int HeaderRow = 1;
        private readonly SqlRedeliveryHistory _sqlRedeliveryHistory = new SqlRedeliveryHistory();

        /// <summary>
        /// The activity goes into the base class field, where view holders and the dimension lookup
        /// read it; passing null items starts the adapter in the loading state.
        /// </summary>
        public RedeliveryItemResultAdapter(Activity activity, IRecyclerViewButtonClick iRecyclerViewButtonClick, List<TrackingTorvevioAndPfwConsignmentsDetailsModel> deliveryitems)
        {
            this.activity = activity;
            this._iRecyclerViewButtonClick = iRecyclerViewButtonClick;
            _list = deliveryitems;
        }

        /// <summary>
        /// A null or empty list still reports one row so the placeholder or empty view can show,
        /// e.g. 0 items gives 1 and 5 items gives 5.
        /// </summary>
        public override int ItemCount => _list == null ? HeaderRow : _list.Count == 0 ? HeaderRow : _list.Count;

        public override int GetItemViewType(int position)
        {
            // The error check runs first, so a non-blank message outranks any list state.
            if (!string.IsNullOrWhiteSpace(_errorLoadingMessage))
                return Resource.Layout.list_view_item_loading_error;

            if (_list == null)
                return Resource.Layout.list_view_item_shimmer_test_loading;

            if (_list.Count == 0)
                return Resource.Layout.list_view_item_empty;

            return Resource.Layout.item_redelivery_results;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflating with viewType works only because GetItemViewType returns layout ids.
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.list_view_item_loading_error:
                    // Only the most recently created error holder is kept, and the retry click
                    // handler works through this field.
                    _loadingErrorHolder = new LoadingErrorViewHolder(itemView, activity);
                    _loadingErrorHolder.button_loading_error.Click += LoadingErrorHolderBtnLoadingError_Click;
                    return _loadingErrorHolder;

                case Resource.Layout.list_view_item_shimmer_test_loading:
                    return new BlankViewHolder(itemView);

                case Resource.Layout.list_view_item_empty:
                    return new EmptyViewHolder(itemView, activity);

                case Resource.Layout.item_redelivery_results:
                    var recentlyHolder = new RedeliveryItemsViewHolder(itemView, activity);
                    recentlyHolder.linear_layout_redelivery_recently.Click += (c, e) =>
                    {
                        // BindingAdapterPosition is read at click time, so it gives the row's
                        // current position rather than its position at creation, and it is sent as
                        // a string.
                        _iRecyclerViewButtonClick.ButtonClick(recentlyHolder.linear_layout_redelivery_recently.Id, recentlyHolder.BindingAdapterPosition.ToString());
                    };

                    return recentlyHolder;

                default:
                    return null;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            switch (viewHolder.ItemViewType)
            {
                case Resource.Layout.list_view_item_loading_error:
                    if (viewHolder is LoadingErrorViewHolder lvHolder)
                    {
                        lvHolder.text_view_loading_error.Text = _errorLoadingMessage;
                        lvHolder?.ShowButtonLoadingError();
                    }                    
                    break;

                case Resource.Layout.item_redelivery_results:
                    if (viewHolder is RedeliveryItemsViewHolder holder)
                    {
                        // Indexing _list directly is valid because this view type is returned only
                        // for a non-empty list.
                        TrackingTorvevioAndPfwConsignmentsDetailsModel model = _list[position];

                        holder.text_view_redelivery_id.Text = model.TrackingId;
                        holder.text_view_redelivery_name.Text = model.RecipientName;
                        holder.text_view_redelivery_name.Visibility = string.IsNullOrEmpty(model.RecipientName) ? ViewStates.Gone : ViewStates.Visible;
                        holder.text_view_redelivery_status.Text = model.StatusDescription;

                        // Finished redeliveries are made non-interactive, and their arrow is
                        // swapped for a green tick below.
                        holder.ItemView.Enabled = !(model.SqlRedeliveryFinished);
                        holder.ItemView.Clickable = !(model.SqlRedeliveryFinished);

                        // Background and arrow are reset on every bind because holders are
                        // recycled, which stops a tick from a finished row showing on a later
                        // unfinished one.
                        holder.ItemView.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

                        holder.iv_arrow.SetImageResource(Resource.Drawable.ic_arrow_right);

                        if (model.SqlRedeliveryFinished)
                            holder.iv_arrow.SetImageResource(Resource.Drawable.ic_green_ticked);

                        holder.image_view_sender_logo.SetImageResource(Resource.Drawable.selvetor_logomark_red);

                        var margin = (int)ResourcesHelper.GetDimension(activity, Resource.Dimension.normal_margin_layout_height);
                        LinearLayout.LayoutParams cardViewLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                        cardViewLayoutParams.SetMargins(0, margin, margin, margin);
                    }
                    break;
            }
        }
        /// <summary>
        /// The error text is hidden at once, while the callback fires and the button hides only
        /// after the 500 ms, 180-degree rotation has finished.
        /// </summary>
        private void LoadingErrorHolderBtnLoadingError_Click(object sender, System.EventArgs e)
        {
            // This code is for animation
            if (_loadingErrorHolder?.button_loading_error != null)
            {
                _loadingErrorHolder?.button_loading_error?.Animate()?.Rotation(180)?.SetDuration(500)?.WithEndAction(new Runnable(() =>
                {
                    _iRecyclerViewButtonClick?.ButtonClick(_loadingErrorHolder.button_loading_error.Id);
                    _loadingErrorHolder?.HideButtonLoadingError();
                }));
            }

            // This code is for hiding error text.
            if (_loadingErrorHolder?.text_view_loading_error != null)
            {
                _loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Returns null for a null or empty list; otherwise an out-of-range position throws
        /// ArgumentOutOfRangeException from the List indexer.
        /// </summary>
        public TrackingTorvevioAndPfwConsignmentsDetailsModel GetMailPiecesModelByPosition(int position)
        {
            if (_list != null && _list.Count > 0)
                return _list[position];

            return null;
        }

        /// <summary>
        /// Passing null shows the loading placeholder and passing an empty list shows the empty
        /// view, since NotifyDataSetChanged re-evaluates every row's type.
        /// </summary>
        public void UpdateModelList(List<TrackingTorvevioAndPfwConsignmentsDetailsModel> list)
        {
            _list = list;

            NotifyDataSetChanged();
        }
    }
}
