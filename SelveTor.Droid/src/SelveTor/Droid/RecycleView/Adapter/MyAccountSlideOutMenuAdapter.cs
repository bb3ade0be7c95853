/*
 * Shows a menu built from MyAccountSlideOutMenu entries, each with a title, a left and a right
 * icon, and an action run when the row is tapped. A row whose title equals StringResource.logout
 * is drawn in red with its icons hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// One menu entry. Action may be null, in which case tapping the row does nothing.
    /// </summary>
    public class MyAccountSlideOutMenu
    {
        public string Title { get; set; }
        public Action Action { get; set; }
        public int RightIconResourceId { get; set; }
        public int LeftIconResourceId { get; set; }
    }

    public class MyAccountSlideOutMenuAdapter : RecyclerView.Adapter
    {
        private readonly Context context;
        /// <summary>
        /// Read by index through ElementAt, so the order of the sequence is the order of the rows
        /// on screen.
        /// </summary>
        IEnumerable<MyAccountSlideOutMenu> rows;

        public override int ItemCount => rows.Count();

        public MyAccountSlideOutMenuAdapter(Context context, IEnumerable<MyAccountSlideOutMenu> rows)
        {
            this.context = context;
            this.rows = rows;
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.cell_myaccount_slide_out_menu;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new MyAccountMenuRowViewHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MyAccountMenuRowViewHolder viewHolder)
            {
                // The logout row is recognised by its title text, so it must use exactly
                // StringResource.logout.
                if(rows.ElementAt(position).Title == StringResource.logout)
                {
                    FontHelper.SetStyle(context, viewHolder.Title, rows.ElementAt(position).Title, FontSizeType.M, FontFaceType.Regular, ColorHelper.RedHexD40918);
                    viewHolder.imageArrow.Visibility = ViewStates.Invisible;
                    viewHolder.imageIcon.Visibility = ViewStates.Gone;
                    // SetPadding takes pixels, so this 25-pixel indent is not scaled by screen
                    // density.
                    viewHolder.Title.SetPadding(25, 0, 0, 0);
                }
                else
                {
                    FontHelper.SetStyle(context, viewHolder.Title, rows.ElementAt(position).Title, FontSizeType.M, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
                    viewHolder.imageArrow.SetImageResource(rows.ElementAt(position).RightIconResourceId);
                    viewHolder.imageIcon.SetImageResource(rows.ElementAt(position).LeftIconResourceId);
                }
            }
        }

        private void OnClick(int position)
        {
            // The position reported by the holder selects the entry, and its Action runs if it is
            // set.
            rows.ElementAt(position).Action?.Invoke();
        }
    }
}
