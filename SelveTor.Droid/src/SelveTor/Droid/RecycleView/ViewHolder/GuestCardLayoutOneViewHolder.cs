/*
 * Caches a card row's root layout, title and icon, each found by id once when the holder is built,
 * so binding code can set them directly.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class GuestCardLayoutOneViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; private set; }
        public ImageView ImageView { get; private set; }
        public LinearLayout LinearLayout { get; set; }

        public GuestCardLayoutOneViewHolder(View itemView) : base(itemView)
        {
            // FindViewById returns null when the inflated layout has no view with that id.
            LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.root);

            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_title);
            ImageView = itemView.FindViewById<ImageView>(Resource.Id.iv_icon);
        }
    }
}
