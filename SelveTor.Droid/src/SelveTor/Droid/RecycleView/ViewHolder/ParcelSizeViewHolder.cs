/*
 * Holds a parcel size option's icon and title. Taps are handed to the base class through the
 * handler, and the title gets a bold font.
 */
using System;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using TextView = Android.Widget.TextView;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ParcelSizeViewHolder:RecyclerViewHolderBase
    {
        public readonly ImageView image_view_type;
        public readonly TextView text_view_title;
        public ParcelSizeViewHolder(View view, EventHandler handler):base(view,handler)
        {
            image_view_type = view.FindViewById<ImageView>(Resource.Id.image_view_type);
            text_view_title = view.FindViewById<TextView>(Resource.Id.text_view_title);
            SetFontStyle();
        }

        /// <summary>
        /// Called from the constructor after the lookups, because it needs text_view_title to be
        /// found first.
        /// </summary>
        void SetFontStyle()
        {
            FontHelper.SetFontChevinBold(text_view_title);
        }
    }
}
