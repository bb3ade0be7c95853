/*
 * Lists weight categories as cards, with at most one card highlighted as selected. Binding writes
 * the identifier, maximum weight and description. The selected card gets a red background with
 * white text; the others get white with red and dark text. A TalkBack description is built from
 * the three texts plus a button label, and for the selected card a selected label is prefixed and
 * focus is sent to it. A click records the new position, passes that category to the action and
 * rebinds only the old and new cards. UpdateModelList replaces the list and the selection
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Common;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter;

public class ConsumerCollectionsWeightViewAdapter : RecyclerView.Adapter
{
    private IEnumerable<ConsumerCollectionWeightModel> _weightCategories;
    private readonly Action<ConsumerCollectionWeightModel> action;
    /// <summary>
    /// -1 means no card is selected; any other value is an index into _weightCategories.
    /// </summary>
    private int selectedPosition = -1;

    public ConsumerCollectionsWeightViewAdapter(Action<ConsumerCollectionWeightModel> action)
    {
        this.action = action;
        _weightCategories = new List<ConsumerCollectionWeightModel>();
    }

    public override int ItemCount => _weightCategories.Count();

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
        new ConsumerCollectionsWeightViewHolder(
            LayoutInflater.From(parent.Context).Inflate(Resource.Layout.card_view_consumer_collections_weight, parent,
                false), ClickAction);

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        if (holder is not ConsumerCollectionsWeightViewHolder viewHolder)
        {
            return;
        }

        viewHolder.Title.Text = _weightCategories.ElementAt(position).PackageFormatIdentifier;
        viewHolder.MaxWeight.Text = _weightCategories.ElementAt(position).MaxWeight;
        viewHolder.Description.Text = _weightCategories.ElementAt(position).Description;

        if (position == ItemCount - 1)
        {
            // Only the last card gets 7 pixels of padding above and below, with none at the sides.
            viewHolder.MainLayout.SetPadding(0, 7,0,7);
        }

        // The three texts and the button label are joined with no separator between them.
        var talkBackText = viewHolder.Title.Text + viewHolder.MaxWeight.Text + viewHolder.Description.Text +
                      Library.SelveTor.Portable.SharedResources.AccessibilityResource.button;

        if (selectedPosition == position)
        {
            viewHolder.CategoriesLayout.SetBackgroundColor(ColorHelper.RedHexD40918);
            viewHolder.Title.SetTextColor(ColorHelper.WhiteHexFFFFFF);
            viewHolder.MaxWeight.SetTextColor(ColorHelper.WhiteHexFFFFFF);
            viewHolder.Description.SetTextColor(ColorHelper.WhiteHexFFFFFF);
            viewHolder.MainLayout.ContentDescription = Library.SelveTor.Portable.SharedResources.AccessibilityResource.selected + talkBackText;
            // Focus is sent each time the selected card is bound, including rebinds after a full
            // refresh.
            TalkBackHelper.SendFocus(viewHolder.MainLayout);
        }
        else
        {
            viewHolder.CategoriesLayout.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            viewHolder.Title.SetTextColor(ColorHelper.RedHexD40918);
            viewHolder.MaxWeight.SetTextColor(ColorHelper.RedHexD40918);
            viewHolder.Description.SetTextColor(ColorHelper.BlackHex2A2A2D);
            viewHolder.MainLayout.ContentDescription = talkBackText;
        }
    }

    /// <summary>
    /// The position is taken as an index into the new list; pass -1 for no selection.
    /// </summary>
    public void UpdateModelList(IEnumerable<ConsumerCollectionWeightModel> weightCategories, int selectedPosition)
    {
        _weightCategories = weightCategories;
        this.selectedPosition = selectedPosition;
        NotifyDataSetChanged();
    }

    public bool HasItemSelected() => selectedPosition != -1;

    private void ClickAction(int position)
    {
        var previousSelectedPosition = selectedPosition;
        selectedPosition = position;
        action(_weightCategories.ElementAt(selectedPosition));
        // With no earlier selection there is no old card to redraw. Going from card 2 to card 0
        // rebinds card 2 (unhighlighted) and then card 0 (highlighted).
        if (previousSelectedPosition != -1)
        {
            NotifyItemChanged(previousSelectedPosition);
        }
        NotifyItemChanged(selectedPosition);
    }
}
