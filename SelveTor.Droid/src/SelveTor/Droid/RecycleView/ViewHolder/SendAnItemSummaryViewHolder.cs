/*
 * Holds the views of a summary row whose main linear layout gets a fixed background colour and
 * whose title and description are styled for light text in the constructor. Callers get the whole
 * item view through MainView and an actions wrapper layout to fill with their own action views;
 * the holder attaches no click handling.
 */
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class SendAnItemSummaryViewHolder : RecyclerView.ViewHolder
    {
        public View MainView { get; set; }
        public TextviewPrimary Title { get; set; }
        public TextviewPrimary Description { get; set; }
        public LinearLayout ActionsWrapper { get; set; }
        public SendAnItemSummaryViewHolder(View itemView) : base(itemView)
        {
            MainView = itemView;
            // The background layout is looked up and coloured here but not kept in a field.
            itemView.FindViewById<LinearLayout>(Resource.Id.ll_main_summary).SetBackgroundColor(ColorHelper.GreenHex47831E);

            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.textview);
            FontHelper.SetStyle(itemView.Context, Title, string.Empty, FontSizeType.header5, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF, null, false);
            Description = itemView.FindViewById<TextviewPrimary>(Resource.Id.textview_description);
            FontHelper.SetStyle(itemView.Context, Description, string.Empty, FontSizeType.LargeBodyText, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF, null, false);
            ActionsWrapper = itemView.FindViewById<LinearLayout>(Resource.Id.ll_item_actions_wrapper);
        }
    }
}
