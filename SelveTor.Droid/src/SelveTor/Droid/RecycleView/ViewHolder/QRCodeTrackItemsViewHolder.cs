/*
 * Holds the views of one QR-code track item row in a recycler list. The constructor looks up each
 * child view once from the inflated row and stores it in a public property, so binding code can
 * set text, logo and visibility without repeating the lookups. Only the three text views get a
 * style here; the layouts and the logo image keep the look set in the layout file.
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
    public class QRCodeTrackItemsViewHolder : RecyclerViewHolderBase
    {
        public LinearLayout linear_layout_recently { get; set; }
        public TextviewPrimary text_view_qr_code_track_item_id { get; set; }
        public TextviewPrimary text_view_qr_code_track_item_name { get; set; }
        public RelativeLayout layout_qr_code_track_item_logo { get; set; }
        public LinearLayout layout_qr_code_track_item_tracking_details { get; set; }
        public ImageView image_view_sender_logo { get; set; }
        public TextviewPrimary text_qr_code_track_item_type { get; set; }

        public QRCodeTrackItemsViewHolder(View itemView, Activity activity) : base(itemView)
        {
            linear_layout_recently = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_recently);
            text_view_qr_code_track_item_id = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_qr_code_track_item_id);
            // The item id is the emphasised line at 20sp bold, one step larger than the name and
            // type below it; all three start with empty text.
            FontHelper.SetStyle(activity, text_view_qr_code_track_item_id, string.Empty, FontSizeType._20SP, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            text_view_qr_code_track_item_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_qr_code_track_item_name);
            FontHelper.SetStyle(activity, text_view_qr_code_track_item_name, string.Empty, FontSizeType._18SP, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            text_qr_code_track_item_type = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_qr_code_track_item_type);
            FontHelper.SetStyle(activity, text_qr_code_track_item_type, string.Empty, FontSizeType._18SP, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            // These lookups apply no style. FindViewById returns null for an id the row does not
            // contain, and that only shows once binding code uses the property.
            layout_qr_code_track_item_logo = itemView.FindViewById<RelativeLayout>(Resource.Id.layout_qr_code_track_item_logo);
            layout_qr_code_track_item_tracking_details = itemView.FindViewById<LinearLayout>(Resource.Id.layout_qr_code_track_item_tracking_details);
            image_view_sender_logo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);
        }
    }
}
