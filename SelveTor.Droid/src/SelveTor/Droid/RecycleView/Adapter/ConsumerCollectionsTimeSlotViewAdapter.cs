/*
 * Lists date-wise collection time slots below a single header row and tracks which slot is
 * selected. Adapter positions are shifted by one: position 0 is the header, which shows how many
 * dates there are, and slot i sits at position i + 1. The selected position is stored in adapter
 * terms, so the constructor and UpdateList add one to the caller's slot index. A click stores the
 * clicked position, reports that slot to the callback and redraws all cards so only one appears
 * selected.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Linq;

namespace SelveTor.Droid.RecycleView.Adapter;

public class ConsumerCollectionsTimeSlotViewAdapter : RecyclerView.Adapter
{
    /// <summary>
    /// Number of rows placed before the first slot; every slot index is offset by this.
    /// </summary>
    private const int HeaderRow = 1;

    private readonly Action<DatewiseSlot> _cardClickAction;
    private int _selectedPosition;
    private IList<DatewiseSlot> _timeSlots;

    public ConsumerCollectionsTimeSlotViewAdapter(IList<DatewiseSlot> timeSlots,
        Action<DatewiseSlot> cardClickAction, int? selectedPosition = null)
    {
        _timeSlots = timeSlots;
        _cardClickAction = cardClickAction;
        // A slot index of 2 becomes adapter position 3. Null becomes -1, meaning nothing is
        // selected.
        _selectedPosition = selectedPosition == null ? -1 : (int)selectedPosition + 1;
    }

    public override int ItemCount => _timeSlots.Count() + HeaderRow;

    public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
    {
        switch (viewHolder.ItemViewType)
        {
            case (int)ListType.ListItem:
                {
                    // Subtracting the header row maps adapter position 1 back to slot 0.
                    var datewiseSlot = _timeSlots[position - HeaderRow];

                    var holder = (ConsumerCollectionsTimeSlotViewHolder)viewHolder;
                    holder.Weekday = datewiseSlot.SlotDate.DayOfWeek.ToString();
                    holder.Date = ConsumerCollectionsHelper.GetSummaryFormattedDate(datewiseSlot);

                    // The time shows only when an estimated window exists and its visibility
                    // equals Visible. A missing window hides the time.
                    if (datewiseSlot.EstimatedWindow?.EdwVisibility == (int)ConsumerCollectionsHelper.EdwVisibility.Visible)
                    {
                        holder.Time = ConsumerCollectionsHelper.GetFormattedTime(datewiseSlot);
                    }
                    else
                    {
                        holder.HideTime();
                    }

                    if (_selectedPosition == position)
                    {
                        holder.Select();
                    }
                    else
                    {
                        holder.Unselect();
                    }

                    break;
                }
            case (int)ListType.Header:
                {
                    ((ConsumerCollectionsTimeSlotHeaderViewHolder)viewHolder).NumberOfDates =
                        _timeSlots.Count();
                    break;
                }
        }
    }
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // The view type is passed straight to Inflate as a layout resource id, so each ListType
        // value must name a layout.
        var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
        switch (viewType)
        {
            case (int)ListType.ListItem:
                return new ConsumerCollectionsTimeSlotViewHolder(view, OnClick);
            case (int)ListType.Header:
                return new ConsumerCollectionsTimeSlotHeaderViewHolder(view);
        }

        // An unknown view type yields no holder.
        return null;
    }

    public override int GetItemViewType(int position) =>
        position == 0 ? (int)ListType.Header : (int)ListType.ListItem;

    public void UpdateList(IList<DatewiseSlot> timeSlots,
        int? selectedPosition = null)
    {
        _timeSlots = timeSlots;
        // Here both null and -1 mean no selection. Any other slot index n becomes position n + 1.
        _selectedPosition = selectedPosition is null or -1 ? -1 : selectedPosition.Value + 1;
        NotifyDataSetChanged();
    }

    public bool HasItemSelected() => _selectedPosition != -1;


    private void OnClick(int position)
    {
        // The holder reports an adapter position that already counts the header. That is why it is
        // stored as is, and why HeaderRow is subtracted only to fetch the slot.
        _selectedPosition = position;

        var item = _timeSlots.ElementAt(position - HeaderRow);
        _cardClickAction(item);

        // The previous selection isn't remembered separately, so every card is rebound to clear
        // its highlight.
        NotifyDataSetChanged();
    }
}
