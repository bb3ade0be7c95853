/*
 * Holds the views of one redelivery row in a recycler list, in the same pattern as the QR-code
 * track item holder plus a status line and an arrow image. The constructor finds each child view
 * once and exposes it as a public property for binding code, styling only the text views.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryItemsViewHolder : RecyclerViewHolderBase
    {
        public LinearLayout linear_layout_redelivery_recently { get; set; }
        public TextviewPrimary text_view_redelivery_id { get; set; }
        public TextviewPrimary text_view_redelivery_name { get; set; }
        public TextviewPrimary text_view_redelivery_status { get; set; }
        public RelativeLayout layout_redelivery_sender_logo { get; set; }
        public LinearLayout layout_redelivery_tracking_details { get; set; }
        public ImageView image_view_sender_logo { get; set; }
        public ImageView iv_arrow { get; set; }

        public RedeliveryItemsViewHolder(View itemView, Activity activity) : base(itemView)
        {
            linear_layout_redelivery_recently = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_redelivery_recently);
            text_view_redelivery_id = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_id);
            // The id is 20sp bold and the name 18sp regular; the status is also 18sp but bold, so
            // it stands out beside the name. Each starts with empty text and the same dark colour.
            FontHelper.SetStyle(activity, text_view_redelivery_id, string.Empty, FontSizeType._20SP, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            text_view_redelivery_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_name);
            FontHelper.SetStyle(activity, text_view_redelivery_name, string.Empty, FontSizeType._18SP, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            text_view_redelivery_status = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_redelivery_status);
            FontHelper.SetStyle(activity, text_view_redelivery_status, string.Empty, FontSizeType._18SP, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            // The logo layout, details layout, sender image and arrow get no style here, so their
            // look comes from the row layout until binding code changes them.
            layout_redelivery_sender_logo = itemView.FindViewById<RelativeLayout>(Resource.Id.layout_redelivery_sender_logo);
            layout_redelivery_tracking_details = itemView.FindViewById<LinearLayout>(Resource.Id.layout_redelivery_tracking_details);
            image_view_sender_logo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);
            iv_arrow = itemView.FindViewById<ImageView>(Resource.Id.iv_arrow);
        }
    }
}
