/*
 * Looks up the views of one delivery-preference row once, when the holder is created, and sets the
 * font and colour of both labels there. The adapter then fills the public fields directly. A tap
 * sends the row's adapter position to the supplied callback.
 */
using System;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    /// <summary>
    /// Row for one delivery preference: an icon, a semibold title, a regular description and an
    /// arrow.
    /// </summary>
    public class MyAccountDeliveryPreferencesViewHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// These fields are public and readonly, so the adapter writes to the same widgets each
        /// time it rebinds this holder.
        /// </summary>
        public readonly LinearLayout ll_my_account_delivery_preference;
        public readonly ImageView iv_delivery_preference;
        public readonly TextviewPrimary tv_delivery_preference_title, tv_delivery_preference_description;
        public readonly ImageView iv_arrow;

        /// <summary>
        /// The listener is not passed to the base constructor; this holder handles taps itself,
        /// below.
        /// </summary>
        public MyAccountDeliveryPreferencesViewHolder(View view, Action<int> clickListener = null) : base(view, null)
        {
            ll_my_account_delivery_preference = view.FindViewById<LinearLayout>(Resource.Id.ll_my_account_delivery_preference);
            iv_delivery_preference = view.FindViewById<ImageView>(Resource.Id.iv_delivery_preference);

            tv_delivery_preference_title = view.FindViewById<TextviewPrimary>(Resource.Id.tv_delivery_preference_title);
            FontHelper.SetStyle(view.Context, tv_delivery_preference_title, string.Empty, FontSizeType.Level4, FontFaceType.SemiBold, ColorHelper.BlackHex2A2A2D);
            tv_delivery_preference_description = view.FindViewById<TextviewPrimary>(Resource.Id.tv_delivery_preference_description);
            FontHelper.SetStyle(view.Context, tv_delivery_preference_description, string.Empty, FontSizeType.Level4, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
            iv_arrow = view.FindViewById<ImageView>(Resource.Id.iv_arrow);

            // Taps are wired only when a listener is given, so rows built with null stay inert
            // instead of throwing.
            if (clickListener != null)
            {
                // The position is read at tap time, so a recycled holder reports its current row.
                // During layout changes it can be RecyclerView.NO_POSITION (-1), which reaches the
                // callback unchanged.
                view.Click += (sender, e) => clickListener?.Invoke(BindingAdapterPosition);
            }
        }

    }
}
