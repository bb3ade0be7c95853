/*
 * Holds the views of one label card row: a title text view styled once in the constructor, an
 * arrow image and the card itself, which callers reach to change per-row content. A click anywhere
 * on the row reports the holder's current binding position to the listener passed in.
 */
using System;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class SendActivityLabelCardViewHolder : RecyclerView.ViewHolder
    {
        public TextView Title { get; }
        public ImageView ArrowImage { get; set; }
        public CardView CardView { get; }

        public SendActivityLabelCardViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.textview);
            FontHelper.SetStyle(itemView.Context, Title, string.Empty, FontSizeType.header5, FontFaceType.Medium, ColorHelper.DarkGreyHex6C6C6C, null, false);
            ArrowImage = itemView.FindViewById<ImageView>(Resource.Id.imageview_arrow);
            CardView = itemView.FindViewById<CardView>(Resource.Id.cardview);
            itemView.Click += (sender, e) => listener(BindingAdapterPosition);
        }
    }
}
