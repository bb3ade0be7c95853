/*
 * A single-select filter list where selectedPosition is the chosen row, or -1 when nothing is
 * selected. Clicking the selected row clears the selection, and clicking any other row selects
 * that row. Either way the new key, or null, goes to the callback before the base click runs.
 * SelectedValue converts between that index and the filter key.
 */
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class ServicesNearYouSingleFilterAdapter : ServicesNearYouFilterAdapterBase
    {
        private readonly Action<string> cardClickAction;

        private int selectedPosition;

        public string SelectedValue
        {
            // A selectedPosition of -1 reads as null, so callers see "no selection" as null.
            get =>
                selectedPosition < 0
                    ? null
                    : filters[selectedPosition].Key;

            set
            {
                // IndexOf returns -1 for a key not among the filters, so setting an unknown key
                // clears the selection. If keys repeat, the first match wins.
                selectedPosition = filters.Select(f => f.Key).ToList().IndexOf(value);

                NotifyDataSetChanged();
            }
        }

        public override bool HasSelection => selectedPosition >= 0;

        public override int ItemCount => filters.Count();

        public ServicesNearYouSingleFilterAdapter(IList<string> filters, Action<string> cardClickAction)
            : base(filters)
        { 
            this.cardClickAction = cardClickAction;

            selectedPosition = -1;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            if (holder is ServiceNearYouFilterViewHolder filterHolder)
            {
                if (selectedPosition == position)
                {
                    filterHolder.Selected = true;
                }
                else
                {
                    filterHolder.Selected = false;
                }
            }
        }

        protected override void OnClick(int position)
        {
            // Tapping the selected row 2 again gives -1 and clears the selection; tapping row 4
            // instead moves the selection there.
            selectedPosition = selectedPosition == position ? -1 : position;

            cardClickAction?.Invoke(SelectedValue);

            base.OnClick(position);
        }

        protected override void UnselectItems(IList<string> items)
        {
            base.UnselectItems(items);

            // The selection is cleared only if its key is among the items to unselect.
            if (items != null && items.Contains(SelectedValue))
            {
                SelectedValue = null;
            }
        }
    }
}
