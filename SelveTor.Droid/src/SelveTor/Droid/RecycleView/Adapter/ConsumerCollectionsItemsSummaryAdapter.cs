/*
 * Lists consumer-collection items in summary rows with edit and delete buttons. The owning
 * activity is reached through a weak reference, so the adapter does not keep it alive. A button
 * click reads the row's current adapter position and calls the activity's OnItemEdit or
 * OnItemDelete, and does nothing once the activity has been collected. Binding fills in type,
 * barcode, service name, weight and formatted price and sets accessibility descriptions;
 * UpdateModelList swaps the items and redraws every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class ConsumerCollectionsItemsSummaryAdapter : RecyclerView.Adapter
    {
        #region Fields
        private IEnumerable<Item> _items;

        /// <summary>
        /// Weak, so a finished activity can be garbage collected even while this adapter lives.
        /// </summary>
        private WeakReference<ConsumerCollectionsItemsSummaryActivity> _activityReference;
        #endregion

        #region Constructor
        public ConsumerCollectionsItemsSummaryAdapter(ConsumerCollectionsItemsSummaryActivity summaryActivity, IEnumerable<Item> items)
        {
            SummaryActivity = summaryActivity;
            _items = items;
        }
        #endregion

        #region Private properties
        private ConsumerCollectionsItemsSummaryActivity SummaryActivity
        {
            get
            {
                // Gives null when nothing was set or the activity has been collected; each caller
                // uses ?. on the result.
                if(_activityReference is not null && _activityReference.TryGetTarget(out var target))
                {
                    return target;
                }
                return null;
            }
            set
            {
                // Each set creates a new weak reference; setting null yields one whose
                // TryGetTarget fails.
                _activityReference = new WeakReference<ConsumerCollectionsItemsSummaryActivity>(value);
            }
        }
        #endregion

        #region RecyclerView.Adapter
        /// <summary>
        /// Created to create the number of rows that we need to create.
        /// </summary>
        public override int ItemCount => _items.Count();

        /// <summary>
        /// CreateViewHolder created to instansiote and reuse when the list is scrolling down/up.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                    .Inflate(Resource.Layout.view_holder_cc_item_summary_row, parent, false);

            var viewHolder = new ConsumerCollectionsItemSummaryViewHolder(itemView);
            // Handlers are attached once per created holder, not per bind, so recycling does not
            // stack them; the position is read at click time, so it names the row the holder shows
            // now.
            viewHolder.btn_acc_edit.Click += (sender, e) =>
            {
                var position = itemView.GetAdapterPosition();
                // A null position means the holder is not tied to a row, and the click is dropped.
                if (position != null) 
                {
                    SummaryActivity?.OnItemEdit(position.GetValueOrDefault());
                }
            };
            viewHolder.btn_acc_delete.Click += (sender, e) =>
            {
                var position = itemView.GetAdapterPosition();
                if (position != null)
                {
                    SummaryActivity?.OnItemDelete(position.GetValueOrDefault());
                }
            };
            return viewHolder;
        }

        /// <summary>
        /// Handles the data that has to be mapped to the ciew.
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="position"></param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ConsumerCollectionsItemSummaryViewHolder;
            if(viewHolder is not null)
            {
                viewHolder.TypeDescription.Text = _items.ElementAt(position).CollectionTypeDescription;
                // A null barcode leaves the text null instead of throwing.
                viewHolder.BarcodeId.Text = _items.ElementAt(position).ItemBarcodeId?.ToUpper();
                // The spoken description is built from the displayed upper-cased barcode.
                viewHolder.BarcodeId.ContentDescription = TalkBackHelper.ReadNumbersByOne(viewHolder.BarcodeId.Text);
                viewHolder.ProductFamilyName.Text = _items.ElementAt(position).ItemServiceName;
                viewHolder.MaxWeight.Text = _items.ElementAt(position).MaxWeightDesc;
                // The raw ItemPrice is formatted by ConsumerCollectionsHelper before display.
                viewHolder.Price.Text = ConsumerCollectionsHelper.GetDisplayPrice(_items.ElementAt(position).ItemPrice);
                viewHolder.btn_acc_edit.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.edit;
                viewHolder.btn_acc_delete.ContentDescription = Library.SelveTor.Portable.SharedResources.StringResource.delete;
            }
        }
        #endregion

        #region Public methods
        public void UpdateModelList(IEnumerable<Item> items)
        {
            _items = items;
            // The whole list is redrawn, since the new sequence can differ in length and order.
            this.NotifyDataSetChanged();
        }
        #endregion
    }
}
