/*
 * Holds the views of a recently tracked row, looked up once in the constructor from the inflated
 * item view. Three text views get a size, weight and colour through FontHelper.SetStyle, and the
 * layouts, logo image and button are stored as found. Unlike the header holder, this one passes
 * only the item view to RecyclerViewHolderBase, with no event handler. Its members are properties
 * with public setters, so code outside may replace them after construction.
 */
using Android.App;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using View = Android.Views.View;
using Portable = Library.SelveTor.Portable;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemPfwRecentlyTrackedViewHolder : RecyclerViewHolderBase
    {
        public LinearLayout linear_layout_pfw_recently { get; set; }
        public TextviewPrimary text_view_pfw_id_or_name { get; set; }
        public TextviewPrimary text_view_pfw_delivery_estimate { get; set; }
        public RelativeLayout layout_pfw_senders_logo { get; set; }
        public LinearLayout layout_pfw_tracking_details { get; set; }
        public ImageView image_view_sender_logo { get; set; }
        public TextviewPrimary text_pfw_document_type { get; set; }
        public Button btn_acc_open { get; set; }

        /// <summary>
        /// Only the id-or-name text (ExtraLarge Bold), the delivery estimate (Medium Bold) and the
        /// document type (Medium Regular) are styled here, all in the same dark colour. Each gets
        /// string.Empty as its text argument.
        /// </summary>
        public TrackAnItemPfwRecentlyTrackedViewHolder(View itemView, Activity activity) : base(itemView)
        {
            linear_layout_pfw_recently = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_pfw_recently);

            text_view_pfw_id_or_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_pfw_id_or_name);
            FontHelper.SetStyle(activity, text_view_pfw_id_or_name, string.Empty, Portable.Enums.FontSizeType.ExtraLarge,
               Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            text_view_pfw_delivery_estimate = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_pfw_delivery_estimate);
            FontHelper.SetStyle(activity, text_view_pfw_delivery_estimate, string.Empty, Portable.Enums.FontSizeType.Medium,
                Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            text_pfw_document_type = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_pfw_document_type);
            FontHelper.SetStyle(activity, text_pfw_document_type, string.Empty, Portable.Enums.FontSizeType.Medium,
                Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            layout_pfw_senders_logo = itemView.FindViewById<RelativeLayout>(Resource.Id.layout_pfw_senders_logo);
            layout_pfw_tracking_details = itemView.FindViewById<LinearLayout>(Resource.Id.layout_pfw_tracking_details);
            image_view_sender_logo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);
            // btn_acc_open is a plain Android Button, not one of the custom widgets. Any text or
            // style it shows comes from the layout or from later binding.
            btn_acc_open = itemView.FindViewById<Button>(Resource.Id.btn_acc_open);
        }
    }
}
