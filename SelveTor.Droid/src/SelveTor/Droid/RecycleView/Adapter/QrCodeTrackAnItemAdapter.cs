/*
 * Displays tracked consignments as rows. When there is nothing to list, it shows a single blank
 * loading row, empty-list row or error row instead. GetItemViewType returns layout resource IDs,
 * which OnCreateViewHolder inflates directly and maps to holder types, and OnBindViewHolder fills
 * only the error and item rows. Row taps and the error retry button both report through the
 * IRecyclerViewButtonClick callback given at construction. Each passes the tapped view's ID, and
 * row taps also pass the row position as a string.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;

namespace SelveTor.Droid.RecycleView.Adapter;

public class QrCodeTrackAnItemAdapter : RecyclerViewAdapterBase
{
    private readonly IRecyclerViewButtonClick _iRecyclerViewButtonClick;
    private LoadingErrorViewHolder _loadingErrorHolder;
    /// <summary>
    /// A null list means still loading and an empty list means no items. The reference passed to
    /// the constructor is kept as is.
    /// </summary>
    private List<TrackingTorvevioAndPfwConsignmentsDetailsModel> _list;
    private const int HeaderRow = 1;
    private string _errorLoadingMessage = string.Empty;

    public QrCodeTrackAnItemAdapter(Android.App.Activity activity, IRecyclerViewButtonClick iRecyclerViewButtonClick, System.Collections.Generic.List<TrackingTorvevioAndPfwConsignmentsDetailsModel> deliveryitems)
    {
        this.activity = activity;
        _iRecyclerViewButtonClick = iRecyclerViewButtonClick;
        _list = deliveryitems;
    }

    public override int ItemCount
    {
        get
        {
            // An error, an empty or a null list reports a single row, so the loading, empty and error
            // layouts chosen in GetItemViewType are requested by RecyclerView through this count.
            if (!string.IsNullOrWhiteSpace(_errorLoadingMessage) || _list == null || _list.Count == 0)
            {
                return 1;
            }

            return _list.Count;
        }
    }

    /// <summary>
    /// The states are checked in priority order: a non-blank error message wins over any list
    /// state, then a null list, then an empty one. For example, with an error set and three items,
    /// ItemCount is 1 and that single row uses the error layout.
    /// </summary>
    public override int GetItemViewType(int position)
    {
        if (!string.IsNullOrWhiteSpace(_errorLoadingMessage))
        {
            return Resource.Layout.available_locker_loading_error;
        }

        if (_list == null)
        {
            return Resource.Layout.qr_track_blank_loading;
        }

        if (_list.Count == 0)
        {
            return Resource.Layout.qr_track_red_empty_list;
        }

        return Resource.Layout.qr_code_track_items;
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // Because viewType is a layout resource ID, it is inflated without translation.
        var view = LayoutInflater.From(parent.Context)
            .Inflate(viewType, parent, false);

        switch (viewType)
        {
            case Resource.Layout.available_locker_loading_error:
                // The error holder is kept in a field so the retry click handler can reach its
                // views. A later error holder replaces it.
                _loadingErrorHolder = new LoadingErrorViewHolder(view, activity);
                _loadingErrorHolder.button_loading_error.Click += LoadingErrorHolderBtnLoadingError_Click;
                return _loadingErrorHolder;

            case Resource.Layout.qr_track_blank_loading:
                return new BlankViewHolder(view);

            case Resource.Layout.qr_track_red_empty_list:
                return new EmptyViewHolder(view, activity);

            case Resource.Layout.qr_code_track_items:
                var recentlyHolder = new QRCodeTrackItemsViewHolder(view, activity);
                recentlyHolder.linear_layout_recently.Click +=
                    (e, o) =>
                    {
                        // The position is read at tap time through BindingAdapterPosition, so it
                        // reflects moves since creation. It is -1 (NoPosition) while the holder is
                        // unbound. The handler is attached once per holder, so rebinding adds no
                        // more.
                        _iRecyclerViewButtonClick.ButtonClick(recentlyHolder.linear_layout_recently.Id, new string[] { recentlyHolder.BindingAdapterPosition.ToString() });
                    };

                return recentlyHolder;

            default:
                // An unrecognised view type produces no holder.
                return null;
        }
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
    {
        // Blank and empty rows need no data, so only the error and item layouts are bound. The
        // error case also requires the holder to be a LoadingErrorViewHolder.
        switch (viewHolder.ItemViewType)
        {
            case Resource.Layout.available_locker_loading_error
            when viewHolder is LoadingErrorViewHolder vh:
                vh.text_view_loading_error.Text = _errorLoadingMessage;
                vh?.ShowButtonLoadingError();
                break;

            case Resource.Layout.qr_code_track_items:
                if (viewHolder is QRCodeTrackItemsViewHolder tracknitems)
                {
                    // Indexing is in range because the item layout is chosen only for a non-empty
                    // list, and ItemCount then equals its Count.
                    var newsModel = _list[position];
                    tracknitems.text_view_qr_code_track_item_id.Text = newsModel.TrackingId;
                    tracknitems.text_view_qr_code_track_item_name.Text = newsModel.RecipientName;
                    tracknitems.text_qr_code_track_item_type.Text = newsModel.StatusDescription;
                    // Every row shows the same fixed icon, whatever the consignment.
                    tracknitems.image_view_sender_logo.SetImageResource(Resource.Drawable.ic_enter_code);
                    var standardPadding = (int)activity.GetDimension(Resource.Dimension.standard_padding);
                    var layoutParams = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    layoutParams.SetMargins(0, standardPadding, standardPadding, standardPadding);
                }
                break;
        }
    }

    /// <summary>
    /// On retry, the error text hides at once and the button rotates to 180 degrees over 500 ms.
    /// Only when the animation ends is the callback invoked with the button's ID and the button
    /// hidden.
    /// </summary>
    private void LoadingErrorHolderBtnLoadingError_Click(object sender, EventArgs e)
    {
        if (_loadingErrorHolder?.button_loading_error != null)
        {
            Java.Lang.IRunnable myRunnable = new Java.Lang.Runnable(() =>
            {
                _iRecyclerViewButtonClick?.ButtonClick(_loadingErrorHolder.button_loading_error.Id);

                _loadingErrorHolder?.HideButtonLoadingError();
            });

            _loadingErrorHolder?.button_loading_error?.Animate()?.Rotation(180)?.SetDuration(500)?.WithEndAction(myRunnable);
        }

        if (_loadingErrorHolder?.text_view_loading_error != null)
        {
            _loadingErrorHolder.text_view_loading_error.Visibility = ViewStates.Gone;
        }
    }

    /// <summary>
    /// Returns null for a null or empty list. Otherwise, a position outside 0 to Count-1 throws
    /// ArgumentOutOfRangeException from the list indexer.
    /// </summary>
    public TrackingTorvevioAndPfwConsignmentsDetailsModel GetMailPiecesModelByPosition(int position)
    {
        if (_list != null && _list.Count > 0)
        {
            return _list[position];
        }
        return null;
    }
}
