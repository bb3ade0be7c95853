/*
 * Two holders for a generic list row. One has a title and a trailing icon; its subclass adds a
 * description text.
 */
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class GenericListAdapterHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title;

        ImageView imageView;

        public GenericListAdapterHolder(View itemView) : base(itemView)
        {
            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.title_label);
            imageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            
        }

        /// <summary>
        /// Replaces the icon only when the id differs from arrow_small. Passing arrow_small leaves
        /// the current image unchanged, which on a recycled row may be an icon set during an
        /// earlier bind.
        /// </summary>
        public void ChangeDefaultIcon(int rightIconResourceId)
        {
            if (rightIconResourceId != Resource.Drawable.arrow_small)
            {
                imageView.SetImageResource(rightIconResourceId);
            }
        }
    }

    public class GenericListAdapterDescriptionHolder : GenericListAdapterHolder
    {
        public TextviewPrimary Description { get; }

        /// <summary>
        /// The base constructor has already looked up the title and the image before the
        /// description is looked up here.
        /// </summary>
        public GenericListAdapterDescriptionHolder(View itemView) : base(itemView)
        {
            Description = itemView.FindViewById<TextviewPrimary>(Resource.Id.description_label);
        }
    }
}
