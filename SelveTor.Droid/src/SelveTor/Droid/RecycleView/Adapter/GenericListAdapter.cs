/*
 * Binds a list of title rows, some with a description, where each model chooses its own layout by
 * overriding GetRowLayoutResourceId. That layout id also serves as the view type:
 * OnCreateViewHolder inflates it and picks the matching holder class, and OnBindViewHolder routes
 * to the styling method for that layout. Row taps are reported to IGenericListAdapter with the
 * row's position and shown title. RemoveRow drops every row with a given title and notifies the
 * list of each removal.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Microsoft.Maui.Platform;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class GenericListAdapter : RecyclerView.Adapter
    {
        readonly Android.Content.Context context;
        private IEnumerable<GenericListAdapterModel> rows;
        /// <summary>
        /// May be null, in which case taps are ignored.
        /// </summary>
        private IGenericListAdapter iGenericListAdapter;

        public GenericListAdapter(Android.Content.Context context, IEnumerable<GenericListAdapterModel> rows, IGenericListAdapter iGenericListAdapter)
        {
            this.context = context;
            this.rows = rows;
            this.iGenericListAdapter = iGenericListAdapter;
        }

        public override int ItemCount => rows.Count();

        /// <summary>
        /// Returns the layout resource id: a GenericListAdapterDescriptionModel gives the
        /// description layout, and any other model gives the plain title layout.
        /// </summary>
        public override int GetItemViewType(int position) => rows.ElementAt(position).GetRowLayoutResourceId();

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                ?.Inflate(viewType, parent, attachToRoot: false);

            // Only the description layout gets the description holder; every other view type,
            // including ids the bind step does not handle, gets the plain holder.
            GenericListAdapterHolder holder = viewType == Resource.Layout.recyclerview_title_description_row
                ? new GenericListAdapterDescriptionHolder(itemView)
                : new GenericListAdapterHolder(itemView);

            holder.ItemView.Click += (s, e) =>
            {
                // BindingAdapterPosition is read at tap time, so a recycled holder reports the row
                // it currently shows.
                iGenericListAdapter?.RowClicked(holder.BindingAdapterPosition, holder.Title.Text);
            };

            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch (rows.ElementAt(position).GetRowLayoutResourceId())
            {
                case Resource.Layout.recyclerview_title_description_row: ApplyStyleToRecyclerViewTitleDescriptionRow(holder, position); break;
                case Resource.Layout.recyclerview_title_row: ApplyStyleToRecyclerViewTitleRow(holder, position); break;
                // An unrecognised layout id is reported through analytics and the row is left
                // unbound.
                default: MsAppCentreAnalyticsHelper.TrackEvent(typeof(GenericListAdapter), "OnBindViewHolder missing layout id", null, true, false, null, null, nameof(OnBindViewHolder)); break;
            }
        }

        private void ApplyStyleToRecyclerViewTitleDescriptionRow(RecyclerView.ViewHolder holder, int position)
        {
            // Styling happens only when the holder and the model are both the description types;
            // otherwise the row is left as it was.
            if (holder is GenericListAdapterDescriptionHolder descriptionHolder
                && rows.ElementAt(position) is GenericListAdapterDescriptionModel descriptionModel)
            {
                FontHelper.SetStyle(context, descriptionHolder.Title, descriptionModel.Title, FontSizeType.Level04, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
                FontHelper.SetStyle(context, descriptionHolder.Description, descriptionModel.Description, FontSizeType.Level03, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
                descriptionHolder.ChangeDefaultIcon(descriptionModel.RightIconResourceId);
            }
        }

        private void ApplyStyleToRecyclerViewTitleRow(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is GenericListAdapterHolder titleHolder)
            {
                // Title rows use the regular face, while description rows use bold for the title.
                FontHelper.SetStyle(context, titleHolder.Title, rows.ElementAt(position).Title, FontSizeType.Level04, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
                titleHolder.ChangeDefaultIcon(rows.ElementAt(position).RightIconResourceId);
            }
        }

        public void RemoveRow(string title)
        {
            // Works on a copy, so the sequence passed in is not changed.
            List<GenericListAdapterModel> currentRows = rows.ToList();

            // remove rows with the given title
            for (int i = currentRows.Count - 1; i >= 0; i--) // iterate in reverse to not skip rows when using RemoveAt
            {
                if (currentRows[i].Title == title)
                {
                    currentRows.RemoveAt(i);
                    // Going from the end, each index i is still the row's position in the
                    // displayed list when it is notified, because only rows after it have been
                    // removed so far.
                    NotifyItemRemoved(i);
                }
            }

            rows = currentRows.AsEnumerable();
        }
    }

    public class GenericListAdapterModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Every row shows the blue chevron unless its model sets another drawable.
        /// </summary>
        public int RightIconResourceId { get; set; } = Resource.Drawable.ic_chevron_blue;
        public virtual int GetRowLayoutResourceId() => Resource.Layout.recyclerview_title_row;
    }

    /// <summary>
    /// Adds a second line of text; overriding the layout id is what routes this model to the
    /// description holder and its styling.
    /// </summary>
    public class GenericListAdapterDescriptionModel : GenericListAdapterModel
    {
        public override int GetRowLayoutResourceId() => Resource.Layout.recyclerview_title_description_row;
        public string Description { get; set; }
    }
}
