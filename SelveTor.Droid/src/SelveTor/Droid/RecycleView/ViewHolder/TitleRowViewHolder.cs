/*
 * Holds a title row whose root layout reports its binding position to the listener on click, and
 * whose right-hand icon can be swapped.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TitleRowViewHolder : RecyclerView.ViewHolder
    {
        private ImageView imageView;

        public TextviewPrimary Title { get; }
        public View Layout { get; }

        public TitleRowViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.textview);
            Layout = itemView.FindViewById<View>(Resource.Id.linear_layout_root);
            Layout.Click += (sender, e) => listener(BindingAdapterPosition);
            imageView = itemView.FindViewById<ImageView>(Resource.Id.imageview);
        }

        public void ChangeDefaultIcon(int rightIconResourceId)
        {
            // Any other resource id is set on the image; passing navigation_next_item itself does
            // nothing.
            if (rightIconResourceId != Resource.Drawable.navigation_next_item)
                imageView.SetImageResource(rightIconResourceId);
        }
    }
}
