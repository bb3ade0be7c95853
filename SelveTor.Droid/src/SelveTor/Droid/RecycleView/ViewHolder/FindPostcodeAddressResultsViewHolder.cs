/*
 * Holds the views of one address result card: a clickable container, two address lines and an
 * arrow image. Both text lines start empty on a transparent background, the first in bold body
 * style and the second in regular subheading style, so binding only needs to set their text.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Shared.SqlLite;
using Library.SelveTor.Portable.Enums;
using Android.Graphics;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class FindPostcodeAddressResultsViewHolder : RecyclerViewHolderBase
    {
        public LinearLayoutSingleClick ll_selector_card;
        public TextviewPrimary tv_address_1;
        public TextviewPrimary tv_address_2;
        public ImageView iv_arrow;

        /// <summary>
        /// Only itemView goes to the base constructor and no click handler is attached here. Taps
        /// must be wired through the public ll_selector_card field.
        /// </summary>
        public FindPostcodeAddressResultsViewHolder(Activity activity, View itemView) : base(itemView)
        {
            ll_selector_card = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_selector_card);
            tv_address_1 = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_address_1);
            FontHelper.SetStyle(activity, tv_address_1, string.Empty, FontSizeType.Body, FontFaceType.Bold,
                ColorHelper.BlackHex2A2A2D, ColorHelper.ClearHex00FFFFFF);
            tv_address_2 = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_address_2);
            FontHelper.SetStyle(activity, tv_address_2, string.Empty, FontSizeType.Subheading, FontFaceType.Regular,
                ColorHelper.BlackHex2A2A2D, ColorHelper.ClearHex00FFFFFF);
            // Found by the iv_selector_card_arrow id, not an id matching the field name.
            iv_arrow = itemView.FindViewById<ImageView>(Resource.Id.iv_selector_card_arrow);
        }
    }
}
