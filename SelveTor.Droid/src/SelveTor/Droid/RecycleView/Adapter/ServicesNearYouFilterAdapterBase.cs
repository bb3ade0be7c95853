/*
 * Base adapter for a list of named filter options, each wrapped with an enabled flag that starts
 * true. Rows show the key as title and reflect the flag, and clicks reach OnClick, which by
 * default redraws all rows. Subclasses add selection through HasSelection and UnselectItems.
 * EnableItems and DisableItems share ChangeItemsEnabledState, where a null list targets every
 * filter and an empty one targets none.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public abstract class ServicesNearYouFilterAdapterBase : RecyclerView.Adapter
    {
        protected class ServicesNearYouFilterOption
        {
            public string Key { get; }
            public bool IsEnabled { get; set; } = true;

            public ServicesNearYouFilterOption(string key)
            {
                Key = key;
            }
        }

        protected IList<ServicesNearYouFilterOption> filters;
        
        public abstract bool HasSelection { get; }

        public override int ItemCount => filters.Count();
        
        public ServicesNearYouFilterAdapterBase(IList<string> filters)
        {
            // Each key becomes its own option in input order, so duplicate keys give duplicate
            // rows.
            this.filters = filters.Select(f => new ServicesNearYouFilterOption(f)).ToList();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of another type are left untouched.
            if (!(holder is ServiceNearYouFilterViewHolder viewHolder))
            {
                return;
            }

            viewHolder.Enabled = filters[position].IsEnabled;
            viewHolder.Title = filters[position].Key;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_holder_service_near_you_filter, parent, false);

            return new ServiceNearYouFilterViewHolder(row, OnClick);
        }

        public void EnableItems(IList<string> items = null)
        {
            if (ChangeItemsEnabledState(items, true))
            {
                // Redraws only when at least one option changed.
                NotifyDataSetChanged();
            }
        }

        public void DisableItems(IList<string> items = null)
        {
            if (ChangeItemsEnabledState(items, false))
            {
                // Unselects the named keys, or every key when none were given; no redraw happens
                // here, so one after a disable comes only from an override of UnselectItems.
                UnselectItems(items ?? filters.Select(f => f.Key).ToList());
            }
        }

        protected virtual void OnClick(int position)
        {
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Empty hook; the base class keeps no selection.
        /// </summary>
        protected virtual void UnselectItems(IList<string> items)
        {
        }

        private bool ChangeItemsEnabledState(IList<string> items, bool newState)
        {
            IList<ServicesNearYouFilterOption> selectedFilters = null;
            if (items == null)
            {
                selectedFilters = filters;
            }
            else if (items.Count > 0)
            {
                // Keys with no matching filter are ignored: with filters A and B and items A and
                // X, only A changes and the result is true; with no match the result is false.
                selectedFilters = filters.Where(f => items.Contains(f.Key)).ToList();
            }

            if (selectedFilters != null && selectedFilters.Count > 0)
            {
                foreach (ServicesNearYouFilterOption selectedFilter in selectedFilters)
                {
                    selectedFilter.IsEnabled = newState;
                }
                return true;
            }

            return false;
        }
    }
}
