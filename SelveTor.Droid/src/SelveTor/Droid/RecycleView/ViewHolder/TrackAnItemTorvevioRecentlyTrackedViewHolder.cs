/*
 * Holds the views of one recently-tracked entry: a single-click row, name or id and
 * delivery-estimate texts, a document-type text, a sender-logo area beside the tracking details,
 * and two buttons. Properties have public setters and are filled once in the constructor; callers
 * write content into them when binding. The three texts are styled through FontHelper with the
 * activity as context and empty text.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemTorvevioRecentlyTrackedViewHolder : RecyclerViewHolderBase
    {
        public LinearLayoutSingleClick linear_layout_torvevio_recently { get; set; }
        public TextviewPrimary text_view_torvevio_id_or_name { get; set; }
        public TextviewPrimary text_view_torvevio_delivery_estimate { get; set; }
        public RelativeLayout layout_torvevio_senders_logo { get; set; }
        public LinearLayout layout_torvevio_tracking_details { get; set; }
        public ImageView image_view_sender_logo { get; set; }
        public TextviewPrimary text_torvevio_document_type { get; set; }
        public Button btn_acc_delete { get; set; }
        public Button btn_acc_open { get; set; }
        public NestedScrollView scrollView { get; set; }

        /// <summary>
        /// The base gets a null handler, so clicks come only from listeners that callers attach to
        /// the row or buttons.
        /// </summary>
        public TrackAnItemTorvevioRecentlyTrackedViewHolder(View itemView, Activity activity) : base(itemView, null)
        {
            // The NestedScrollView is looked up by the ll_custom_card id; if that view's type
            // changes in the layout, this cast must change with it.
            scrollView = itemView.FindViewById<NestedScrollView>(Resource.Id.ll_custom_card);
            linear_layout_torvevio_recently = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.linear_layout_torvevio_recently);
            // The row's background colour is set from code, overriding whatever the layout gives
            // it.
            linear_layout_torvevio_recently.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            text_view_torvevio_id_or_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_torvevio_id_or_name);
            FontHelper.SetStyle(activity, text_view_torvevio_id_or_name, string.Empty, FontSizeType.LargeHeader, FontFaceType.Medium, ColorHelper.BlackHex2A2A2D, null, false);

            text_view_torvevio_delivery_estimate = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_torvevio_delivery_estimate);
            FontHelper.SetStyle(activity, text_view_torvevio_delivery_estimate, string.Empty, FontSizeType.header5, FontFaceType.Medium, ColorHelper.BlackHex2A2A2D, null, false);

            text_torvevio_document_type = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_torvevio_document_type);
            FontHelper.SetStyle(activity, text_torvevio_document_type, string.Empty, FontSizeType.header5, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null, false);

            layout_torvevio_senders_logo = itemView.FindViewById<RelativeLayout>(Resource.Id.layout_torvevio_senders_logo);
            layout_torvevio_tracking_details = itemView.FindViewById<LinearLayout>(Resource.Id.layout_torvevio_tracking_details);

            image_view_sender_logo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);

            btn_acc_delete = itemView.FindViewById<Button>(Resource.Id.btn_acc_delete);
            btn_acc_open = itemView.FindViewById<Button>(Resource.Id.btn_acc_open);
        }

        /// <summary>
        /// Runs the base cleanup, then lets the single-click row release its own resources; the
        /// buttons and other views get no cleanup here.
        /// </summary>
        public override void FreeMemoryLeaks()
        {
            base.FreeMemoryLeaks();
            linear_layout_torvevio_recently.FreeMemoryLeaks();
        }
    }
}
