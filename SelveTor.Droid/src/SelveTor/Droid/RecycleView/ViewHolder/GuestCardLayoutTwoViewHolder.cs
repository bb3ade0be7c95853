/*
 * Caches a card row's root layout, title and two icons, each found by id once when the holder is
 * built, so binding code can set them directly.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class GuestCardLayoutTwoViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; private set; }
        public ImageView ImageView { get; private set; }
        public ImageView ImageView2 { get; private set; }
        public LinearLayout LinearLayout { get; set; }

        public GuestCardLayoutTwoViewHolder(View itemView) : base(itemView)
        {
            LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.root);

            ImageView = itemView.FindViewById<ImageView>(Resource.Id.iv_icon);
            // ImageView2 is set only when the inflated layout has a view with the iv_icon_two id;
            // otherwise it is null.
            ImageView2 = itemView.FindViewById<ImageView>(Resource.Id.iv_icon_two);

            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_title);
        }
    }
}
