/*
 * Shows the consumer's collections as cards, each with its collection id, item count, status and a
 * formatted date. UpdateList swaps in a new list and redraws every card. When a card is clicked,
 * the holder calls back with a position, which is looked up in the current list and passed to the
 * action given to the constructor.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter;

public class ConsumerCollectionsMyCollectionsViewAdapter : RecyclerView.Adapter
{
    private readonly Action<ConsumerCollectionsMyCollection> _cardClickAction;
    private IList<ConsumerCollectionsMyCollection> _list = new List<ConsumerCollectionsMyCollection>();
    private ConsumerCollectionsMyCollectionsViewHolder _viewHolder;

    public ConsumerCollectionsMyCollectionsViewAdapter(Action<ConsumerCollectionsMyCollection> cardClickAction)
        => _cardClickAction = cardClickAction;

    /// <summary>
    /// If UpdateList was given null, the count is zero, so RecyclerView never asks to bind an index
    /// into a missing list.
    /// </summary>
    public override int ItemCount => _list?.Count ?? 0;

    public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
    {
        if (viewHolder is not ConsumerCollectionsMyCollectionsViewHolder holder)
        {
            return;
        }

        var item = _list[position];

        holder.TvCollectionId.Text = item.CollectionId;
        // The number shown is how many entries the collection's Items list holds, not a quantity
        // field.
        holder.TvItemNumber.Text = item.Items.Count.ToString();
        holder.TvCollectionStatus.Text = item.CollectionStatus;
        holder.TvCollectionDate.Text = ConsumerCollectionsHelper.GetMyHistoryFormattedDate(item.CollectionDateTime);
    }


    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
        new ConsumerCollectionsMyCollectionsViewHolder(LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.card_view_consumer_collections_my_collections, parent, false),
            OnClick);

    /// <summary>
    /// The caller's list is kept by reference, not copied. Changes made to it later only appear
    /// after another notify.
    /// </summary>
    public void UpdateList(IList<ConsumerCollectionsMyCollection> list)
    {
        _list = list;
        NotifyDataSetChanged();
    }

    /// <summary>
    /// The position indexes the list as last set, so it must come from a card bound after the
    /// latest UpdateList.
    /// </summary>
    private void OnClick(int position) => _cardClickAction(_list[position]);
}
