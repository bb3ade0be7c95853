/*
 * Feeds a sequence of rows, each carrying a title, an optional action and a layout resource id,
 * into a RecyclerView. Each row's layout id doubles as its view type, so OnCreateViewHolder
 * inflates exactly that layout, and OnBindViewHolder switches on the same id to pick the styling
 * routine. Clicks come back from the holder as a position and run that row's action. RemoveRow
 * rebuilds the sequence and redraws the whole list.
 */
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using SelveTor.Droid.RecycleView.ViewHolder;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.RecycleView;
using Object = Java.Lang.Object;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using SelveTor.Droid;
using Library.SelveTor.Portable.Enums;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class BaseListViewAdapter : RecyclerView.Adapter
    {
        private readonly Context context;
        /// <summary>
        /// Replaced by RemoveRow; ItemCount and every ElementAt lookup walk this sequence again
        /// unless it is a list, so a lazy query here is re-run on each call.
        /// </summary>
        private IEnumerable<RecyclerViewRowTitleDescription> rows;

        public BaseListViewAdapter(Context context, IEnumerable<RecyclerViewRowTitleDescription> rows) : base()
        {
            this.context = context;
            this.rows = rows;
        }

        public override int ItemCount => rows.Count();

        public override int GetItemViewType(int position)
        {
            // Returning the layout id as the view type makes RecyclerView pass it back as viewType
            // in OnCreateViewHolder, and only rows sharing a layout reuse each other's holders.
            return rows.ElementAt(position).GetRowLayoutResourceId();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Layout ids without a case here throw, so a new row layout needs its own case before
            // it can be bound.
            switch (rows.ElementAt(position).GetRowLayoutResourceId())
            {
                case Resource.Layout.recyclerview_title_description_row:
                    ApplyStyleToRecyclerViewTitleDescriptionRow(holder, position);                    
                    break;
                case Resource.Layout.recyclerview_title_row:
                case Resource.Layout.recyclerview_UP_Help_Contact_row:
                case Resource.Layout.recyclerview_applicationcode_row:
                    // These three layouts get the same title-only styling.
                    ApplyStyleToRecyclerViewTitleRow(holder, position);
                    break;
                default:
                    throw new Exception("Layout styling missing for provided layout id {rows.ElementAt(position).GetRowLayoutResourceId()}.You need to add a new customisation for the provided layout");
            }
        }       
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var titleDescriptionRow = LayoutInflater.From(parent.Context)
                    .Inflate(viewType, parent, false);
    
           // Whatever layout viewType names, the holder is a TitleDescriptionRowViewHolder, and
           // its click callback reports the clicked position to OnClick.
           return new TitleDescriptionRowViewHolder(titleDescriptionRow, OnClick);
        }

        /// <summary>
        /// ApplyStyleToRecyclerViewTitleDescriptionRow: This method applies text font description mandatory in all row that use the recyclerviewtitledescription layout
        /// font size, bold text, hex color, text
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="position"></param>
        private void ApplyStyleToRecyclerViewTitleDescriptionRow(RecyclerView.ViewHolder holder, int position)
        {
            var recyclerviewTitleDescriptionRow = holder as TitleDescriptionRowViewHolder;
            // A row that is not a RecyclerViewTitleDescriptionRowDescription casts to null and is
            // left unstyled, so a recycled holder keeps the text it showed before.
            var row = rows.ElementAt(position) as RecyclerViewTitleDescriptionRowDescription;
            if (recyclerviewTitleDescriptionRow != null && row != null)
            {
                FontHelper.SetStyle(context, recyclerviewTitleDescriptionRow.Title, row.Title, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);
                FontHelper.SetStyle(context, recyclerviewTitleDescriptionRow.Description, row.Description, FontSizeType.Small, FontFaceType.Light, ColorHelper.RMGreyHex404044, null);
                recyclerviewTitleDescriptionRow.ChangeDefaultIcon(row.RightIconResourceId);
            }
        }

        /// <summary>
        /// ApplyStyleToRecyclerViewTitleRow: This method applies text font description mandatory in all row that use the recyclerviewtitle layout
        /// font size, bold text, hex color, 
        /// </summary>
        /// <param name="holder"></param>
        /// <param name="position"></param>
        private void ApplyStyleToRecyclerViewTitleRow(RecyclerView.ViewHolder holder, int position)
        {
            var recyclerviewTitleDescriptionRow = holder as TitleDescriptionRowViewHolder;
            if (recyclerviewTitleDescriptionRow != null)
            {
                // Title-only rows use the light face for the title, where description rows use the
                // regular face.
                FontHelper.SetStyle(context, recyclerviewTitleDescriptionRow.Title, rows.ElementAt(position).Title, FontSizeType.Medium, FontFaceType.Light, ColorHelper.BlackHex2A2A2D, null);

                recyclerviewTitleDescriptionRow.ChangeDefaultIcon(rows.ElementAt(position).RightIconResourceId);
            }
        }

        private void OnClick(int position)
        {
            // A row with no Action ignores the click.
            rows.ElementAt(position).Action?.Invoke();                   
        }
        public void RemoveRow(string title)
        {
            var rowList = this.rows.ToList();
            // Every row with a matching title is removed, not only the first; with no match the
            // list is still redrawn.
            rowList.RemoveAll(x => x.Title == title);
            this.rows = rowList.AsEnumerable();
            // A full redraw is needed because every row after a removed one shifts to a new
            // position.
            NotifyDataSetChanged();
        }
    }
}
