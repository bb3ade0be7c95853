/*
 * Holds references to the child views of one list row, so binding code can set text, images and
 * visibility later without calling FindViewById again. The constructor looks each child up once in
 * the inflated row, gives the root and checkbox containers a white background, and sets a fixed
 * size, face and dark colour on five text views through FontHelper. FreeMemoryLeaks runs the base
 * cleanup and then the root layout's own cleanup, so it must be called on a holder whose
 * constructor has completed.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemRecentlyTrackedViewHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// Root row layout of the custom single-click type; it is the only child view whose own
        /// FreeMemoryLeaks is called below.
        /// </summary>
        public LinearLayoutSingleClick linear_layout_recently { get; set; }
        public LinearLayout ll_newly_added { get; set; }
        public LinearLayout ll_checkbox { get; set; }
        public TextviewPrimary tv_newly_added { get; set; }
        public TextviewPrimary text_view_id_or_name { get; set; }
        public TextviewPrimary text_view_delivery_estimate { get; set; }
        public TextviewPrimary text_event_status { get; set; }
        public RelativeLayout layout_senders_logo { get; set; }
        public LinearLayout layout_tracking_details { get; set; }
        public LinearLayout ll_untracked_service { get; set; }
        public TextviewPrimary tv_untracked_service { get; set; }
        public TextviewPrimary tv_tracking_service { get; set; }
        public ImageView image_view_sender_logo { get; set; }
        public TextviewPrimary text_view_sender_name { get; set; }
        public ImageView iv_arrow { get; set; }
        public CheckboxPrimaryBlack checkbox { get; set; }
        public View viewDividerDelete { get; set; }
        public View viewDividerTrack { get; set; }
        public TextviewPrimary tv_MailpieceID { get; set; }
        public Button btn_acc_delete { get; set; }
        public Button btn_acc_open { get; set; }

        /// <summary>
        /// Passes null as the base handler, unlike the events and header holders, which forward the
        /// caller's EventHandler; the activity is used only for font styling. Every id looked up
        /// here must exist in the row layout, because FindViewById returns null for a missing id
        /// and the SetBackgroundColor calls would then throw.
        /// </summary>
        public TrackAnItemRecentlyTrackedViewHolder(View itemView, Activity activity) : base(itemView, null)
        {
            linear_layout_recently = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.linear_layout_recently);
            // The root and checkbox containers both get the same white, so the checkbox strip
            // blends into the row.
            linear_layout_recently.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            
            ll_checkbox = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_checkbox);
            ll_checkbox.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            
            checkbox = itemView.FindViewById<CheckboxPrimaryBlack>(Resource.Id.checkbox);

            ll_newly_added = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_newly_added);
            tv_newly_added = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_newly_added);

            tv_MailpieceID = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_MailpieceID);

            viewDividerDelete = itemView.FindViewById<View>(Resource.Id.divider_line_delete);
            viewDividerTrack = itemView.FindViewById<View>(Resource.Id.divider_line_track);

            text_view_id_or_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_id_or_name);
            // Item name is the largest text in the row (TWENTY, bold); the estimate, tracking
            // service, status and sender texts below use EIGHTEEN, and only the status is also
            // bold.
            FontHelper.SetStyle(activity, text_view_id_or_name, string.Empty, FontSizeType.TWENTY,
                FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);
            
            text_view_delivery_estimate = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_delivery_estimate);
            FontHelper.SetStyle(activity, text_view_delivery_estimate, string.Empty, FontSizeType
                .EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

            // The untracked-service container and its text view are only looked up here, with no
            // styling, so whatever the layout file defines stays in effect.
            ll_untracked_service = itemView.FindViewById<LinearLayout>(Resource.Id.ll_untracked_service);

            tv_untracked_service = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_untracked_service);
            
            tv_tracking_service = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_tracking_service);
            FontHelper.SetStyle(activity, tv_tracking_service, string.Empty, FontSizeType
                .EIGHTEEN, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

            text_event_status = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_event_status);
            FontHelper.SetStyle(activity, text_event_status, string.Empty, FontSizeType
                .EIGHTEEN, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);

            layout_senders_logo = itemView.FindViewById<RelativeLayout>(Resource.Id.rl_sender_logo);
            layout_tracking_details = itemView.FindViewById<LinearLayout>(Resource.Id.l_tracking_details);

            image_view_sender_logo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);

            text_view_sender_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_sender_name);
            
            FontHelper.SetStyle(activity, text_view_sender_name, string.Empty, FontSizeType.EIGHTEEN,
                FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

            // Both buttons are found but get no listeners in this class; any click handling must
            // be attached by the code that binds the row.
            btn_acc_delete = itemView.FindViewById<Button>(Resource.Id.btn_acc_delete);
            btn_acc_open = itemView.FindViewById<Button>(Resource.Id.btn_acc_open);

            iv_arrow = itemView.FindViewById<ImageView>(Resource.Id.iv_arrow);
        }

        /// <summary>
        /// Base cleanup runs first, then the root layout's; other child views get no extra cleanup
        /// here.
        /// </summary>
        public override void FreeMemoryLeaks()
        {
            base.FreeMemoryLeaks();

            linear_layout_recently.FreeMemoryLeaks();
        }
    }
}
