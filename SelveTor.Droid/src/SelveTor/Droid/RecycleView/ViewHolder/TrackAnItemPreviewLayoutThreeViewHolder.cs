/*
 * Keeps direct references to the views of one preview row: title and message text views, an image
 * view, and the upper and lower linear layouts. All are resolved by resource id when the holder is
 * built, so later binding works on the stored references.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using AView = Android.Views.View;
using ARelativeLayout = Android.Widget.RelativeLayout;
using Library.SelveTor.Portable.Models;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using Android.Content;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Shared.Helper;
using AndroidX.Core.Text;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemPreviewLayoutThreeViewHolder : RecyclerView.ViewHolder
    {
        #region Properties

        /// <summary>
        /// The title, message and image references are fixed after construction; the two layout
        /// properties have public setters and can be swapped by other code.
        /// </summary>
        public TextviewPrimary Title { get; private set; }

        public TextviewPrimary Message { get; private set; }

        public Android.Widget.ImageView ImageView { get; private set; }

        public LinearLayout LinearLayoutTop { get; set; }

        public LinearLayout LinearLayoutBottom { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Any id missing from the inflated layout makes FindViewById return null, leaving that
        /// property null, so callers must check before use.
        /// </summary>
        public TrackAnItemPreviewLayoutThreeViewHolder(AView itemView) : base(itemView)
        {
            Title = itemView?.FindViewById<TextviewPrimary>(Resource.Id.title);

            Message = itemView?.FindViewById<TextviewPrimary>(Resource.Id.message);
            ImageView = itemView?.FindViewById<Android.Widget.ImageView>(Resource.Id.image);
            LinearLayoutTop = itemView?.FindViewById<LinearLayout>(Resource.Id.linear_layout_top);
            LinearLayoutBottom = itemView?.FindViewById<LinearLayout>(Resource.Id.linear_layout_bottom);
        }

        #endregion
    }
}
