/*
 * Renders the summary of a consumer collection as cards. Each card has a title and a body built
 * while binding. One styled text view is appended for each non-empty title, subtitle and body of
 * the item's Body entries. Cards whose item cannot be edited are disabled and hide their action
 * label. Body texts that look like a number or a tracking-style code get a content description
 * that makes TalkBack read the characters one at a time. A card click runs the item's own
 * ClickAction if it has one.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Text;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Text.RegularExpressions;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.Adapter;

public class ConsumerCollectionsSummaryAdapter : RecyclerView.Adapter
{
    /// <summary>
    /// On a plain IEnumerable, Count and ElementAt enumerate from the start on each call, and a
    /// bind makes several such calls.
    /// </summary>
    private IEnumerable<ConsumerCollectionSummaryItem> _items;

    public ConsumerCollectionsSummaryAdapter(IEnumerable<ConsumerCollectionSummaryItem> items) => _items = items;

    public void UpdateModelList(IEnumerable<ConsumerCollectionSummaryItem> items)
    {
        _items = items;
        NotifyDataSetChanged();
    }

    public override int ItemCount => _items.Count();

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        if (holder is not ConsumerCollectionsSummaryViewHolder viewHolder)
        {
            return;
        }

        // Body views are only ever appended here, never cleared, so the holder is kept out of
        // recycling. That stops a reused holder from showing the previous item's lines.
        viewHolder.IsRecyclable = false;
        viewHolder.Title.Text = _items.ElementAt(position).Title;
        viewHolder.MainView.Clickable = _items.ElementAt(position).CanEdit;
        viewHolder.MainView.Enabled = _items.ElementAt(position).CanEdit;

        if (!_items.ElementAt(position).CanEdit)
        {
            // Invisible keeps the label's space in the layout, so read-only and editable cards
            // keep the same shape.
            viewHolder.ActionName.Visibility = ViewStates.Invisible;
        }

        // Null entries are skipped. Within an entry, title and subtitle lines are added only when
        // non-empty. An empty body ends that entry after them, so it gets no body view and no
        // custom description.
        foreach (var subItem in _items.ElementAt(position).Body)
        {
            if (subItem == null)
            {
                continue;
            }

            var tvTitle = new TextviewPrimary(holder.ItemView.Context);
            var tvSubTitle = new TextviewPrimary(holder.ItemView.Context);
            var tvBody = new TextviewPrimary(holder.ItemView.Context);

            if (!string.IsNullOrEmpty(subItem.Title))
            {
                FontHelper.SetStyle(
                    holder.ItemView.Context,
                    tvTitle,
                    subItem.Title,
                    FontSizeType.Large,
                    FontFaceType.Medium,
                    ColorHelper.WhiteHexFFFFFF);

                viewHolder.Body.AddView(tvTitle);
            }

            if (!string.IsNullOrEmpty(subItem.SubTitle))
            {
                FontHelper.SetStyle(
                    holder.ItemView.Context,
                    tvSubTitle,
                    subItem.SubTitle,
                    FontSizeType.Large,
                    FontFaceType.Medium,
                    ColorHelper.WhiteHexFFFFFF);

                viewHolder.Body.AddView(tvSubTitle);
            }

            if (string.IsNullOrEmpty(subItem.Body))
            {
                continue;
            }

            FontHelper.SetStyle(
                holder.ItemView.Context,
                tvBody,
                subItem.Body,
                FontSizeType.Large,
                FontFaceType.Normal,
                ColorHelper.WhiteHexFFFFFF);

            // Only body lines get a TalkBack description; title and subtitle are read as
            // displayed.
            tvBody.ContentDescription = SetTalkBackText(subItem.Body);

            viewHolder.Body.AddView(tvBody);
        }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the text counts as a code when it is all digits and at
    /// most 21 characters, or when it matches the pattern. "0123456789" qualifies by the first
    /// test. "AB123456789GB" qualifies by the regex: two letters, digits, then GB. "Parcel 5"
    /// matches neither and is returned unchanged.
    /// </summary>
    private static string SetTalkBackText(string text)
    {
        var regex = new Regex("^[A-Za-z]{2}[0-9]+GB$");
        var isBarcode = text.Length <= 21 && text.All(char.IsDigit) || regex.Match(text).Success;

        return isBarcode ? TalkBackHelper.ReadNumbersByOne(text) : text;
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
        new ConsumerCollectionsSummaryViewHolder(
            LayoutInflater.From(parent.Context).Inflate(Resource.Layout.card_view_consumer_collections_summary_item,
                parent, false), OnClick);

    /// <summary>
    /// Items without a ClickAction ignore the click. Disabled cards are also set not clickable at
    /// bind time.
    /// </summary>
    private void OnClick(int position) => _items.ElementAt(position).ClickAction?.Invoke();
}
