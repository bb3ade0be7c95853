/*
 * Backs the list of offices on the in-flight redelivery screen, where one row at a time can be
 * shown in an expanded selected layout. Each row's view type is worked out from the shared
 * selectedRow field. Changing the selection and calling NotifyItemChanged makes the RecyclerView
 * rebuild that row with the other layout; OnCreateViewHolder wires the clicks that drive this, and
 * OnBindViewHolder fills in the office details. A trailing button row asks the IRedeliveryOffset
 * for more offices, and UpdateTable swaps in the new results while keeping the scroll position.
 * The owning activity reads and sets the selection through the internal methods.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Interfaces.Redelivery;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyRedelivery.Inflight;
using SelveTor.Droid.JourneyServicesNearYou;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using static Library.SelveTor.Shared.Helper.ColorHelper;
using static SelveTor.Droid.Enums.TransitionAnimationType;
using static SelveTor.Droid.JourneyRedelivery.Inflight.RedeliveryInflightOfficeActivity;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class RedeliveryOfficeAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Same object as activity, held with its concrete type so the click handlers can read
        /// currentOffset and call ItemSelectedFromList.
        /// </summary>
        private readonly RedeliveryInflightOfficeActivity officeActivity;
        /// <summary>
        /// May be null, in which case the show-more click does nothing because of the ?. call.
        /// </summary>
        private readonly IRedeliveryOffset iRedeliveryOffset;
        /// <summary>
        /// Used with layoutManager by UpdateTable to capture and restore the scroll position, and
        /// by the scroll and visibility helpers.
        /// </summary>
        private readonly RecyclerView recyclerview;
        private readonly LinearLayoutManager layoutManager;
        /// <summary>
        /// Rows map straight onto this list with no header, so a row index is also the list index;
        /// the footer, when shown, sits just past the last office.
        /// </summary>
        private List<OfficeLocation> list;
        /// <summary>
        /// When true, no footer row is counted and the show-more button never appears.
        /// </summary>
        private bool hideMoreLocationsButton;
        private readonly int footerRow = 1;
        /// <summary>
        /// Adapter position of the expanded row, or -1 when nothing is selected; GetItemViewType
        /// reads it to choose each row's layout.
        /// </summary>
        private int selectedRow = -1;
        /// <summary>
        /// Image resource id set on rows whose office type is PostOfficeType; the next field plays
        /// the same part for DeliveryOfficeType.
        /// </summary>
        public static readonly int ResourcePostOffice = 2131231213;
        public static readonly int ResourceDeliveryOffice = 2131231257;

        public RedeliveryOfficeAdapter(RedeliveryInflightOfficeActivity activity, IRedeliveryOffset iRedeliveryOffset, RecyclerView recyclerview, LinearLayoutManager layoutManager)
        {
            this.activity = activity;
            this.iRedeliveryOffset = iRedeliveryOffset;
            this.recyclerview = recyclerview;
            this.layoutManager = layoutManager;

            officeActivity = activity;
            list = new List<OfficeLocation>();
        }

        public override int ItemCount
        {
            get
            {
                // Example: 5 offices with the button shown give 6 rows, with the footer at
                // position 5. An empty list gives 0 rows, so a lone footer never appears even when
                // the button is not hidden.
                if (list.Count > 0 && !hideMoreLocationsButton)
                {
                    return list.Count + footerRow;
                }
                else
                {
                    return list.Count;
                }
            }
        }

        /// <summary>
        /// Layout resource ids double as view type ids, which lets OnCreateViewHolder inflate
        /// viewType directly. The footer test comes first, so position list.Count is the button row
        /// whenever the button is shown.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (!hideMoreLocationsButton && position == list.Count)
            {
                return Resource.Layout.view_redelivery_history_show_more_locations;
            }
            else if (position == selectedRow)
            {
                return Resource.Layout.layout_redelivery_inflight_search_box;
            }
            else
            {
                return Resource.Layout.layout_services_near_you_office;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            switch (viewType)
            {
                case Resource.Layout.view_redelivery_history_show_more_locations:
                    var redeliveryHistoryShowMoreLocationsViewHolder = new RedeliveryHistoryShowMoreLocationsViewHolder(activity, view);
                    redeliveryHistoryShowMoreLocationsViewHolder.ItemView.SetBackgroundColor(ClearHex00FFFFFF);
                    redeliveryHistoryShowMoreLocationsViewHolder.button_show_more_locations.Click += (s, e) =>
                    {
                        // Requests the next page by adding RedeliveryHelper.InitialOfficeOffset to
                        // the activity's current offset; for example, if both were 10, offset 20
                        // would be requested.
                        iRedeliveryOffset?.UpdateOffset(officeActivity.currentOffset + RedeliveryHelper.InitialOfficeOffset);
                    };
                    return redeliveryHistoryShowMoreLocationsViewHolder;

                case Resource.Layout.layout_services_near_you_office:
                    var unselectedHolder = new ServicesNearYouViewHolder(view, null);
                    unselectedHolder.linear_layout_services_near_you.Click += (s, e) =>
                    {
                        // Tapping an unselected row makes it the selected one.
                        // BindingAdapterPosition is read at click time, so it reflects any moves
                        // since the holder was bound.
                        var previouslySelectedRow = this.selectedRow;
                        this.selectedRow = unselectedHolder.BindingAdapterPosition;

                        // Only the old and new rows are refreshed. Each rebind re-runs
                        // GetItemViewType, so the old row drops back to the plain layout and the
                        // tapped row switches to the selected layout.
                        if (previouslySelectedRow == -1)
                        {
                            NotifyItemChanged(selectedRow);
                        }
                        else
                        {
                            NotifyItemChanged(previouslySelectedRow);
                            NotifyItemChanged(selectedRow);
                        }

                        // The activity is told only after selectedRow has changed, so it can read
                        // the new choice through GetSelectedOffice.
                        officeActivity.ItemSelectedFromList();
                    };
                    return unselectedHolder;

                case Resource.Layout.layout_redelivery_inflight_search_box:
                    var selectedHolder = new RedeliveryOfficeViewHolder(activity, view);

                    // Tapping the row that is already expanded opens the result screen for that
                    // office.
                    selectedHolder.ItemView.Click += (s, e) =>
                    {
                        // The office at the holder's current position is passed serialized to
                        // JSON, together with cameHereFromInflightRedeliveryJourney set to true.
                        var intent = new Intent(activity, typeof(ServicesNearYouResultActivity))
                                     .PutExtra("officeIntentString", JsonHelper.Serialize(list[selectedHolder.BindingAdapterPosition]))
                                     .PutExtra("cameHereFromInflightRedeliveryJourney", true);
                        TransitionHelper.StartActivity(activity, intent, Library.SelveTor.Portable.Enums.FooterViewType.Back, None);
                    };
                    return selectedHolder;

                default:
                    // GetItemViewType only returns the three handled ids, so this branch is not
                    // reached through it.
                    return null;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Both row kinds show the same office fields, only through different view holders.
            switch (holder.ItemViewType)
            {
                // Selected
                case Resource.Layout.layout_redelivery_inflight_search_box:
                    if (holder is RedeliveryOfficeViewHolder selectedHolder)
                    {
                        var office = list[position];

                        // The icon follows the office type; any other type leaves the image view
                        // as it is.
                        if (office.Type == PostOfficeType)
                        {
                            selectedHolder.iv_type.SetImageResource(ResourcePostOffice);
                        }
                        else if (office.Type == DeliveryOfficeType)
                        {
                            selectedHolder.iv_type.SetImageResource(ResourceDeliveryOffice);
                        }

                        // A null office name shows as empty text.
                        selectedHolder.tv_title.Text = office.OfficeDetails.Name ?? string.Empty;

                        // One helper call gives the opening message, its time and a location type
                        // that picks the message colour.
                        var openingMessageAndTime = ServicesNearYouHelper.GetOpeningMessageAndTime(office);
                        selectedHolder.tv_opening.Text = openingMessageAndTime.message;
                        selectedHolder.tv_opening.SetTextColor(ServicesNearYouAdapter.GetOpeningColor(openingMessageAndTime.locationType));
                        selectedHolder.tv_time.Text = openingMessageAndTime.time;
                        selectedHolder.tv_distance.Text = ServicesNearYouHelper.GetDistanceFormatted(office.LocationDetails.Distance);
                    }
                    break;

                // Unselected
                case Resource.Layout.layout_services_near_you_office:
                    if (holder is ServicesNearYouViewHolder unselectedHolder)
                    {
                        var office = list[position];

                        if (office.Type == PostOfficeType)
                        {
                            unselectedHolder.image_view_type.SetImageResource(ResourcePostOffice);
                        }
                        else if (office.Type == DeliveryOfficeType)
                        {
                            unselectedHolder.image_view_type.SetImageResource(ResourceDeliveryOffice);
                        }

                        unselectedHolder.text_view_title.Text = office.OfficeDetails.Name ?? string.Empty;

                        var openingMessageAndTime = ServicesNearYouHelper.GetOpeningMessageAndTime(office);
                        unselectedHolder.text_view_open_title.Text = openingMessageAndTime.message;
                        unselectedHolder.text_view_open_title.SetTextColor(ServicesNearYouAdapter.GetOpeningColor(openingMessageAndTime.locationType));
                        unselectedHolder.text_view_open_time.Text = openingMessageAndTime.time;
                        unselectedHolder.text_view_distance.Text = ServicesNearYouHelper.GetDistanceFormatted(office.LocationDetails.Distance);
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the offices with the model's list, or an empty one for a null model, and sets
        /// whether the footer shows. Before the swap it records the first visible row and how far
        /// its top sits from the list padding. It restores both after NotifyDataSetChanged, so
        /// loading more offices does not jump the list back to the top.
        /// </summary>
        public void UpdateTable(ServicesNearYouModel model, bool hideMoreLocationsButton)
        {
            this.hideMoreLocationsButton = hideMoreLocationsButton;

            var firstVisibleItemPosition = -1;
            var topViewOffset = -1;
            // Nothing is recorded when the old list was empty, which leaves topViewOffset at -1 so
            // the restore below is skipped.
            if (list != null && list.Count > 0)
            {
                firstVisibleItemPosition = layoutManager.FindFirstVisibleItemPosition();
                // Example: a first child scrolled partly out of view with Top -30 and PaddingTop 0
                // gives -30, and restoring it keeps the same 30 pixels hidden.
                topViewOffset = recyclerview.GetChildAt(0).Top - recyclerview.PaddingTop;
            }

            list = model == null ? new List<OfficeLocation>() : model.OfficeLocations;

            NotifyDataSetChanged();

            if (topViewOffset != -1)
            {
                layoutManager.ScrollToPositionWithOffset(firstVisibleItemPosition, topViewOffset);
            }
        }

        internal bool IsRowSelected()
        {
            return selectedRow != -1;
        }

        /// <summary>
        /// selectedRow indexes the list directly because this adapter has no header row; with no
        /// selection the result is null.
        /// </summary>
        internal OfficeLocation GetSelectedOffice()
        {
            return selectedRow != -1 ? list[selectedRow] : null;
        }

        /// <summary>
        /// Selects the row whose office Equals model, refreshes the old and new rows and scrolls to
        /// the selection; a null model clears it. Unlike a tap, it does not call
        /// ItemSelectedFromList.
        /// </summary>
        internal void SetSelectedItem(OfficeLocation model)
        {
            if (model == null)
            {
                if (selectedRow != -1)
                {
                    var previouslySelectedRow = selectedRow;
                    selectedRow = -1;
                    NotifyItemChanged(previouslySelectedRow);
                }
            }
            else
            {
                // Linear search where the first matching office wins. If nothing matches, the
                // current selection stays as it is and nothing scrolls.
                var row = -1;
                for (var i = 0; i < list.Count; i++)
                {
                    if (list[i].Equals(model))
                    {
                        row = i;
                        break;
                    }
                }

                if (row != -1)
                {
                    var previouslySelectedRow = this.selectedRow;
                    this.selectedRow = row;

                    if (previouslySelectedRow == -1)
                    {
                        NotifyItemChanged(selectedRow);
                    }
                    else
                    {
                        NotifyItemChanged(previouslySelectedRow);
                        NotifyItemChanged(selectedRow);
                    }

                    ScrollToSelectedRow();
                }
            }
        }

        /// <summary>
        /// Does nothing without a selection; otherwise it hands the row, the list and its layout
        /// manager to RecyclerviewHelper.ScrollToCenter.
        /// </summary>
        public void ScrollToSelectedRow()
        {
            if (selectedRow != -1)
            {
                RecyclerviewHelper.ScrollToCenter(selectedRow, this.recyclerview, this.layoutManager);
            }
        }

        internal bool IsSelectedRowVisible()
        {
            // True only when the selected row lies fully on screen, with both bounds inclusive; a
            // partly visible row counts as not visible.
            var firstCompleteVisible = layoutManager.FindFirstCompletelyVisibleItemPosition();
            var lastCompleteVisible = layoutManager.FindLastCompletelyVisibleItemPosition();

            return (selectedRow >= firstCompleteVisible && selectedRow <= lastCompleteVisible);
        }
    }
}
