/*
 * Drives the post office choice list in the redelivery flow: a fixed header row at position 0,
 * then one row per office. Selection is single and toggled. Tapping a row or its checkbox sets
 * selectedRow, refreshes the rows involved and asks the activity to update its button state, and
 * tapping the selected row again clears it. Because selectedRow is an adapter position, the header
 * offset of 1 is subtracted whenever it becomes a list index. Binding also builds each row's
 * TalkBack description and moves accessibility focus to the control just tapped, or to the first
 * office after new results arrive.
 */
using System.Collections.Generic;
using Android;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.JourneyRedelivery.Redelivery;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using static Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class RedeliveryPostOfficeAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Image resource id set on every office row; this adapter shows no other office icon.
        /// </summary>
        public static readonly int ResourcePostOffice = 2131231213;

        private readonly Redelivery7WhereOfficeActivity officeActivity;
        /// <summary>
        /// The office at list index i is shown at adapter position i + HeaderRow.
        /// </summary>
        private List<OfficeLocation> list;
        private const int HeaderRow = 1;
        /// <summary>
        /// These flags are set by the checkbox and row click handlers and consumed in
        /// OnBindViewHolder, which then sends accessibility focus to the checkbox or to the whole
        /// row.
        /// </summary>
        private bool isCheckBoxClicked = false;
        private bool isRowClicked = false;
        private int selectedRow = -1;
        /// <summary>
        /// Holds the adapter position just before the row that should take focus on its next bind,
        /// or -1. UpdateTable sets it to 0, so the first office at position 1 takes focus.
        /// </summary>
        private int focussedItemPosition = -1;

        public RedeliveryPostOfficeAdapter(Redelivery7WhereOfficeActivity officeActivity)
        {
            this.officeActivity = officeActivity;
            list = new List<OfficeLocation>();
        }

        public override int ItemCount
        {
            get
            {
                // Example: 4 offices give 5 rows, with the header at 0 and the offices at
                // positions 1 to 4.
                if (list.Count == 0)
                {
                    return 1; // Empty sized list so we position the label view below the `No results` warning
                }
                else
                {
                    return list.Count + 1; // +1 to take into account the static view displaying the `Choose your...` label instructions
                }
            }
        }

        public override int GetItemViewType(int position)
        {
            // Only position 0 is the header; layout ids serve as view types, so OnCreateViewHolder
            // inflates viewType as is.
            if (position == 0)
            {
                return Resource.Layout.layout_redelivery_select_postoffice_header;
            }
            else
            {
                return Resource.Layout.layout_redelivery_select_postoffice;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            // Header holders get no click listeners.
            if (viewType == Resource.Layout.layout_redelivery_select_postoffice_header)
            {
                return new RedeliveryOfficeHeaderHolder(view);
            }

            var officeHolder = new RedeliveryOfficeHolder(view);

            // Whole view on click will make a `selected` edit
            officeHolder.linear_layout_post_office_branches.Click += (s, a) =>
            {
                // The flag is set after RowSelected, but the rebind that RowSelected requests runs
                // on a later layout pass, so that bind still sees the flag.
                RowSelected(officeHolder.BindingAdapterPosition);
                isRowClicked = true;
            };

            // On-box click can *only* also make a `selected` edit
            officeHolder.checkbox_selected_branch.Click += (s, a) =>
            {
                RowSelected(officeHolder.BindingAdapterPosition);
                isCheckBoxClicked = true;
            };

            return officeHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is RedeliveryOfficeHeaderHolder)
            {
                // Do nothing here as the header labels & basic is constant (i.e. static views)
                return;
            }

            if (holder is RedeliveryOfficeHolder officeHolder)
            {
                // Example: position 3 shows list[2].
                var office = list[position - HeaderRow];

                officeHolder.image_view_type.SetImageResource(ResourcePostOffice);
                officeHolder.text_view_title.Text = office.OfficeDetails.Name ?? string.Empty;

                var openingMessageAndTime = ServicesNearYouHelper.GetOpeningMessageAndTime(office);
                officeHolder.text_view_open_title.Text = openingMessageAndTime.message;
                officeHolder.text_view_open_title.SetTextColor(ServicesNearYouAdapter.GetOpeningColor(openingMessageAndTime.locationType));
                officeHolder.text_view_open_time.Text = openingMessageAndTime.time;
                // The distance text ends with ' - ', and that suffix also lands in the TalkBack
                // text built below, which reads this view's Text.
                officeHolder.text_view_distance.Text = $"{ServicesNearYouHelper.GetDistanceFormatted(office.LocationDetails.Distance)} - ";
                officeHolder.text_view_distance.SetTextColor(DarkGreyHex6C6C6C);

                // Tapping the link opens map directions to this office's latitude and longitude
                // through OpenMapDirections.
                officeHolder.text_view_branch_get_directions.SetTextLink(Library.SelveTor.Portable.SharedResources.StringResource.get_directions, RedHexD40918, WarmRedHexB70D12, () => OpenMapDirections(office.LocationDetails.Latitude, office.LocationDetails.Longitude), null, true, true);
                // Read as the get_directions text, the _for text, the office name and the link
                // text, with pauses after the first two.
                officeHolder.text_view_branch_get_directions.ContentDescription = TalkBackHelper.SuffixTalkbackPause(Library.SelveTor.Portable.SharedResources.StringResource.get_directions) + TalkBackHelper.SuffixTalkbackPause(Library.SelveTor.Portable.SharedResources.AccessibilityResource._for) + office.OfficeDetails.Name + Library.SelveTor.Portable.SharedResources.AccessibilityResource.link;

                // The checkbox state is set on every bind, so a recycled holder shows the current
                // selection.
                officeHolder.checkbox_selected_branch.Checked = selectedRow == position;
                officeHolder.checkbox_selected_branch.ContentDescription = office.OfficeDetails.Name ?? string.Empty;

                // Focus returns to the tapped control once its row rebinds: the selected row, or
                // any rebinding row when the tap cleared the selection and selectedRow is -1. Each
                // flag is cleared once used.
                if(isCheckBoxClicked && (selectedRow == position || selectedRow == -1))
                {
                    isCheckBoxClicked = false;
                    TalkBackHelper.SendFocus(officeHolder.checkbox_selected_branch);
                }
                else if (isRowClicked && (selectedRow == position || selectedRow == -1))
                {
                    isRowClicked = false;
                    TalkBackHelper.SendFocus(officeHolder.linear_layout_post_office_branches);
                }
                else if (focussedItemPosition == position - 1)
                {
                    focussedItemPosition = -1;
                    TalkBackHelper.SendFocus(officeHolder.linear_layout_post_office_branches);
                }

                // Because of the header row, position doubles as the 1-based office number; for
                // example, the third office at position 3 is read as 3, then the of text, then the
                // list count.
                var officeTalkBack = TalkBackHelper.SuffixTalkbackPause(office.OfficeDetails.Name) +
                                     TalkBackHelper.SuffixTalkbackPause(openingMessageAndTime.message) +
                                     TalkBackHelper.SuffixTalkbackPause(openingMessageAndTime.time) +
                                     TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.distance) +
                                     TalkBackHelper.SuffixTalkbackPause(officeHolder.text_view_distance.Text) +
                                     position.ToString() + TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.of) + list.Count.ToString();

                // The selected row is announced with the selected text in front.
                if (selectedRow == position)
                {
                    officeHolder.linear_layout_post_office_branches.ContentDescription = AccessibilityResource.selected + officeTalkBack;
                }
                else
                {
                    officeHolder.linear_layout_post_office_branches.ContentDescription = officeTalkBack;
                }
            }
        }

        /// <summary>
        /// Runs for both row and checkbox taps; the activity is notified after the selection
        /// changes, so it can read GetSelectedOffice.
        /// </summary>
        private void RowSelected(int position)
        {
            SetSelectedItem(position);
            officeActivity?.UpdateButtonEnability();
        }

        private void OpenMapDirections(double latitude, double longitude)
        {
            MapDirectionsHelper.OpenMapDirections(officeActivity, latitude, longitude);
        }

        public void UpdateTable(ServicesNearYouModel model, RecyclerView rv)
        {
            // A null model gives an empty list. The whole list is then refreshed and rv is
            // scrolled back to the top.
            list = model == null ? new List<OfficeLocation>() : model.OfficeLocations;

            NotifyDataSetChanged();

            rv.ScrollTo(0, 0);

            // Focus is queued for the first office only when the model holds more than
            // RedeliveryHelper.InitialOfficeOffset offices; a null model or list makes this
            // comparison false.
            if (model?.OfficeLocations?.Count > RedeliveryHelper.InitialOfficeOffset)
            {
                focussedItemPosition = 0;
                NotifyItemChanged(focussedItemPosition);
            }

        }

        internal OfficeLocation GetSelectedOffice()
        {
            // selectedRow is an adapter position, so the header is subtracted; for example,
            // selectedRow 1 returns list[0], while -1 returns null.
            return selectedRow != -1 && selectedRow >= 0 ? list[selectedRow - HeaderRow] : null;
        }

        /// <summary>
        /// Toggles single selection at an adapter position. The same position clears it; otherwise
        /// the new row is set and the old and new rows are refreshed so their checkboxes update.
        /// </summary>
        internal void SetSelectedItem(int position)
        {
            // Single selection so unselect if repeated click
            if (selectedRow == position)
            {
                selectedRow = -1;
                NotifyItemChanged(position);
                return;
            }

            var previousSelectedRow = -1;
            if (selectedRow != -1)
            {
                previousSelectedRow = selectedRow;
            }

            // Set the new selected item
            selectedRow = position;

            if (previousSelectedRow != -1)
            {
                NotifyItemChanged(previousSelectedRow);
            }
            NotifyItemChanged(selectedRow);
        }
    }
}
