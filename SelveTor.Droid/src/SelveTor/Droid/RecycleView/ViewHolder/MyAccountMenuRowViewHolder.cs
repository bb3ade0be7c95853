/*
 * Binds one menu row: it looks up the title, row layout and two icons, forwards taps on the row
 * layout to a position callback, and points the inner-shadow frame at the layout it sits over.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class MyAccountMenuRowViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; }
        public View Layout { get; }
        public ImageView imageIcon, imageArrow;

        public MyAccountMenuRowViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Title = (TextviewPrimary)itemView.FindViewById(Resource.Id.myaccount_menu_text);
            Layout = itemView.FindViewById(Resource.Id.myaccount_row_layout);
            // Only the row layout raises the callback, not the whole item view, and the position
            // is read at tap time.
            Layout.Click += (sender, e) => listener(BindingAdapterPosition);

            imageArrow = itemView.FindViewById<ImageView>(Resource.Id.myaccount_IMG_rowRightArrow);
            imageIcon = itemView.FindViewById<ImageView>(Resource.Id.myaccount_IMG_rowLeftIcon);

            FrameLayoutInnerShadow innerShadow = (FrameLayoutInnerShadow)itemView.FindViewById(Resource.Id.fl_innershadow);
            innerShadow.viewBelow = Layout;
        }
    }
}
