/*
 * A multi-select filter list that stores the selected rows as indices into the base class's
 * filters and exposes them as filter keys through SelectedValues. A click toggles the row's index,
 * passes the keys now selected to the callback, and then runs the base click. Setting
 * SelectedValues maps keys back to indices and redraws every row. UnselectItems drops the given
 * keys through that setter.
 */
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class ServicesNearYouMultiFilterAdapter : ServicesNearYouFilterAdapterBase
    {
        private readonly Action<IList<string>> cardClickAction;

        private IList<int> selectedPositions;

        public IList<string> SelectedValues
        {
            get
            {
                // Keys come back in filter order, not click order. For example, with filters A, B,
                // C and selected indices [2, 0], the result is [A, C].
                return filters.Where((value, index) => selectedPositions.Contains(index))
                    .Select((value, index) => value.Key).ToList();
            }

            set
            {
                var selectedValues = value;

                // Keys not found among the filters are ignored. If two filters share a key, both
                // rows become selected.
                selectedPositions = filters.
                    Select((a, index) => (value: a, index)).
                    Where(item => selectedValues.Contains(item.value.Key)).
                    Select(item => item.index).ToList();

                NotifyDataSetChanged();
            }
        }

        public override bool HasSelection => selectedPositions.Count > 0;

        public ServicesNearYouMultiFilterAdapter(IList<string> filters, Action<IList<string>> cardClickAction,
            IList<int> selectedPositions = null) :
            base(filters)
        {
            // A list passed in is kept and changed by later clicks, not copied.
            this.selectedPositions = selectedPositions ?? new List<int>();
            this.cardClickAction = cardClickAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            if (holder is not ServiceNearYouFilterViewHolder filterHolder)
            {
                return;
            }

            if (selectedPositions.Contains(position))
            {
                filterHolder.Selected = true;
            }
            else
            {
                filterHolder.Selected = false;
            }
        }

        protected override void OnClick(int position)
        {
            if (selectedPositions.Contains(position))
            {
                selectedPositions.Remove(position);
            }
            else
            {
                 selectedPositions.Add(position);
            }

            // The callback sees the selection after this toggle and before the base click runs.
            cardClickAction?.Invoke(SelectedValues);

            base.OnClick(position);
        }

        protected override void UnselectItems(IList<string> items)
        {
            base.UnselectItems(items);

            if (items != null)
            {
                // With A and C selected and items [C, D], the selection becomes [A]; the setter
                // then recomputes the indices and redraws the rows.
                SelectedValues = SelectedValues.Where(selectedValue => !items.Contains(selectedValue)).ToList();
            }
        }
    }
}
