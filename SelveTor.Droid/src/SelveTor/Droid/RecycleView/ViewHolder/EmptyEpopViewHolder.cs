/*
 * Holds the views of an empty-state row in a recycler list. The constructor paints the row's root
 * layout white and keeps the image and message views in public fields for the adapter to fill. It
 * styles the message as 16sp regular grey with empty text, so nothing shows until a caller sets
 * it.
 */
using Android.Views;
using Android.App;
using Android.Widget;
using Library.SelveTor.Shared;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Models;
using Library.SelveTor.Portable.Models.WebService;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class EmptyEpopViewHolder : RecyclerViewHolderBase
    {
        public ImageView iv_empty;
        public TextviewPrimary tv_message;

        public EmptyEpopViewHolder(View itemView, Activity activity) : base(itemView)
        {
            itemView.FindViewById<LinearLayout>(Resource.Id.ll_root).SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            iv_empty = itemView.FindViewById<ImageView>(Resource.Id.iv_empty);
            tv_message = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_message);
            FontHelper.SetStyle(activity, tv_message, string.Empty, FontSizeType._16SP, FontFaceType.Regular, ColorHelper.RMGrey9A9EA0);
        }
    }
}
