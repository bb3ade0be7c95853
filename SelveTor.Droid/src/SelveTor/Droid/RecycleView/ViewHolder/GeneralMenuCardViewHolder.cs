/*
 * Caches the views of one menu card and reports taps on the card to a listener as the item's
 * adapter position. Title and subtitle start empty, and each text auto-sizes uniformly between its
 * own minimum and maximum size.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Graphics;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class GeneralMenuCardViewHolder : RecyclerView.ViewHolder
    {
        public FrameLayout ll_root { get; private set; }
        public LinearLayout ll_card { get; private set; }
        public LinearLayout ll_icon { get; private set; }
        public ImageView iv_icon { get; private set; }
        public TextviewPrimary tv_title { get; private set; }
        public TextviewPrimary tv_subtitle { get; private set; }
        public FrameLayoutInnerShadow fl_innershadow { get; private set; }

        /// <summary>
        /// The listener is called with BindingAdapterPosition as read at click time, so it reflects
        /// moves made since binding. It can be RecyclerView.NoPosition (-1) if the item has been
        /// removed.
        /// </summary>
        public GeneralMenuCardViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            ll_root = itemView.FindViewById<FrameLayout>(Resource.Id.ll_root);
            ll_card = itemView.FindViewById<LinearLayout>(Resource.Id.ll_card);
            // The handler is attached once in the constructor, so rebinding the holder does not
            // add more handlers.
            ll_card.Click += (sender, e) => listener(BindingAdapterPosition);
            ll_icon = itemView.FindViewById<LinearLayout>(Resource.Id.ll_icon);
            iv_icon = itemView.FindViewById<ImageView>(Resource.Id.iv_icon);
            tv_title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_title);
            FontHelper.SetStyle(itemView.Context, tv_title, string.Empty, FontSizeType.Body, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            // Arguments are minimum 14, maximum 18, step 2, in unit 1, which is TypedValue's dp
            // unit. The text is therefore shown at 14, 16 or 18 dp, whichever fits.
            tv_title.SetAutoSizeTextTypeUniformWithConfiguration(14, 18, 2, 1);
            tv_subtitle = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_subtitle);
            FontHelper.SetStyle(itemView.Context, tv_subtitle, string.Empty, FontSizeType.Subheading, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            // From 13 to 16 in steps of 2, the available sizes are 13 and 15 dp; 16 is not reached
            // because 13 + 2 + 2 = 17 goes past the maximum.
            tv_subtitle.SetAutoSizeTextTypeUniformWithConfiguration(13, 16, 2, 1);
            fl_innershadow = itemView.FindViewById<FrameLayoutInnerShadow>(Resource.Id.fl_innershadow);
        }
    }
}
