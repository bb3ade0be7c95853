/*
 * Abstract base for card rows. The constructor looks up the title, top image, link icon,
 * credentials icon and the top and bottom layouts once, so subclasses and adapters reach them
 * through properties instead of repeated FindViewById calls.
 */
using Android.Content;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public abstract class CardViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; private set; }
        public ImageView IvTop { get; private set; }
        public ImageView ExternalLinkIcon { get; private set; }
        public ImageView IvGreenCredentials { get; private set; }
        public LinearLayout LayoutBottom { get; set; }
        public LinearLayout LayoutTop { get; set; }

        /// <summary>
        /// This runs before any subclass constructor body, so Title and the other views are already
        /// set when ButtonCardViewHolder and CarouselViewHolder style them.
        /// </summary>
        public CardViewHolder(Android.Views.View itemView, System.Action<int> listener) : base(itemView)
        {
            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.title);
            IvTop = itemView.FindViewById<ImageView>(Resource.Id.iv_top);
            ExternalLinkIcon = itemView.FindViewById<ImageView>(Resource.Id.iv_link);
            IvGreenCredentials = itemView.FindViewById<ImageView>(Resource.Id.iv_gc);
            LayoutBottom = itemView.FindViewById<LinearLayout>(Resource.Id.ll_bottom);
            LayoutTop = itemView.FindViewById<LinearLayout>(Resource.Id.ll_top);
        }
    }
}
