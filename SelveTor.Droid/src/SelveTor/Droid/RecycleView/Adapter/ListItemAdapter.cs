/*
 * Lists address results, binding each one through ListItemViewHolder with a shared async click
 * callback and the current search text. The list starts empty and is replaced, not edited, by
 * UpdateModelList or ClearData, each followed by a full redraw.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Shared.Registration;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelveTor.Droid.RecycleView.Adapter;

public class ListItemAdapter : RecyclerView.Adapter
{
    /// <summary>
    /// Null until UpdateModelList runs. ClearData keeps the previous value.
    /// </summary>
    private string? _addressSearchText;
    private Func<AddressListItemModel, Task> clickListener;
    private List<AddressListItemModel> items;

    public override int ItemCount => items.Count;

    public ListItemAdapter(Func<AddressListItemModel, Task> clickListener)
    {
        this.clickListener = clickListener;
        items = new List<AddressListItemModel>();
    }

    public ListItemAdapter(List<AddressListItemModel> items, Func<AddressListItemModel, Task> itemSelectAction)
        : this(itemSelectAction)
    {
        // Chains to the callback constructor, then swaps its empty list for the caller's list,
        // which the adapter then shares.
        this.items = items;
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
        if (holder is ListItemViewHolder listItemHolder) {
            var item = items[position];
            listItemHolder.Bind(item, clickListener, _addressSearchText);
        }
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        return new ListItemViewHolder(
            LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.list_address_item, parent, false));
    }

    public void UpdateModelList(IEnumerable<AddressListItemModel> items, string? addressSearchText)
    {
        // Copies the sequence into a new list, so it is enumerated once here and later changes to
        // the source are not seen.
        this.items = new(items);
        this._addressSearchText = addressSearchText;
        NotifyDataSetChanged();
    }

    public void ClearData()
    {
        items = new List<AddressListItemModel>();
        NotifyDataSetChanged();
    }
}
