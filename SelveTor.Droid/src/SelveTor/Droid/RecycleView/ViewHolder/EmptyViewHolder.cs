/*
 * Placeholder row for an empty result, made of a white container, a message text view and an
 * illustration. The message is styled here, but its text is not set in this class. Callers reach
 * it through the public tv_message field.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Debug = System.Diagnostics.Debug;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class EmptyViewHolder : RecyclerViewHolderBase
    {
        public TextviewPrimary tv_message;
        public ImageView iv_empty_track;
        
        /// <summary>
        /// Styling uses the passed activity as its context rather than itemView.Context, and null
        /// is passed to the base constructor.
        /// </summary>
        public EmptyViewHolder(Android.Views.View itemView, Activity activity) : base(itemView, null)
        {
            LinearLayout linear_empty= itemView.FindViewById<LinearLayout>(Resource.Id.ll_empty);
            linear_empty.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            
            tv_message= itemView.FindViewById<TextviewPrimary>(Resource.Id.search_not_found);
            
            FontHelper.SetStyle(activity, tv_message, string.Empty,FontSizeType.Small14_16, 
                FontFaceType.Normal, ColorHelper.BlackHex2A2A2D);

            iv_empty_track = itemView.FindViewById<ImageView>(Resource.Id.iv_empty_track);
            // The null-conditional call skips setting the image when the layout has no view with
            // that id.
            iv_empty_track?.SetImageResource(Resource.Drawable.busines_default_page_image);
        }
    }
}
