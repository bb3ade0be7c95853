/*
 * Lists summary items, each with a title, a description and a row of action buttons built at bind
 * time. UpdateModelList swaps the item sequence and refreshes every row. For each non-null action,
 * OnBindViewHolder creates a secondary-style button that runs the action on tap and is enabled
 * only when the action can activate. Each button is appended to the holder's ActionsWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class SendAnItemSummaryAdapter : RecyclerView.Adapter
    {
        private IEnumerable<SendAnItemSummaryItem> _items;

        public SendAnItemSummaryAdapter(IEnumerable<SendAnItemSummaryItem> items)
        {
            _items = items;
        }

        public void UpdateModelList(IEnumerable<SendAnItemSummaryItem> items)
        {
            _items = items;
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return _items.Count(); }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is SendAnItemSummaryViewHolder castedHolder))
                return;
            
            // Holders are kept out of recycling, so a holder already filled with one item's
            // buttons is not handed to another position, where this method would add more buttons
            // after the existing ones.
            castedHolder.IsRecyclable = false;
            castedHolder.Title.Text = _items.ElementAt(position).Title;
            castedHolder.Description.Text = _items.ElementAt(position).Description;

            foreach (var action in _items.ElementAt(position).Actions)
            {
                if (action == null)
                    continue;

                var button = new ButtonSecondary(holder.ItemView.Context);
                button.SetTextColor(ResourcesHelper.GetColorStateList(holder.ItemView.Context, Resource.Color.button_secondary_text_colour));
                button.SetBackgroundResource(Resource.Drawable.button_secondary_background);
                button.Click += (s, a) =>
                {
                    action.Action();
                };
                button.Enabled = action.CanActivate;

                // The values -2 and -1 are WRAP_CONTENT width and MATCH_PARENT height; the
                // 30-pixel right margin spaces the buttons apart.
                var layoutParams = new LinearLayout.LayoutParams(-2, -1);
                layoutParams.SetMargins(0, 0, 30, 0);
                button.LayoutParameters = layoutParams;
                button.Text = action.Name;

                // Resolves the theme's selectableItemBackground to a drawable and sets it as the
                // button foreground for touch feedback.
                var outValue = new TypedValue();
                holder.ItemView.Context.Theme.ResolveAttribute(Resource.Attribute.selectableItemBackground, outValue, true);
                button.Foreground = holder.ItemView.Context.GetDrawable(outValue.ResourceId);

                castedHolder.ActionsWrapper.AddView(button);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new SendAnItemSummaryViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_item_summary, parent, false));
        }
    }
}
