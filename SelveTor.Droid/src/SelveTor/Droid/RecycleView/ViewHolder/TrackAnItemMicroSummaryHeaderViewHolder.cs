/*
 * Finds the views of a tracking-summary header row once, when the holder is built, and keeps them
 * in read-only fields so binding code can fill them without repeated view lookups. The constructor
 * styles most text views through FontHelper.SetStyle with the given activity, a size, a weight and
 * one dark text colour, paints the summary layout white, labels the live-tracking button and sets
 * which views accessibility services should treat as important. The item view and the event
 * handler go to RecyclerViewHolderBase. Because the fields are readonly they can only be assigned
 * here, so later changes are made on the views themselves.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using System;
using Portable = Library.SelveTor.Portable;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TrackAnItemMicroSummaryHeaderViewHolder : RecyclerViewHolderBase
    {
        public readonly TextviewPrimary TvStatusDescription;
        public readonly TextviewPrimary TvProductName;
        public readonly TextviewPrimary TvSenderName;
        public readonly ImageView IvSenderLogo;
        public readonly RelativeLayout RlSenderLogo;
        public readonly ImageView IvProofOfDelivery;
        public readonly RecyclerView RvOptionsList;
        public readonly TextviewPrimary TvStatusSummary;
        public readonly ImageView IvTrackSteps;
        public readonly ImageView IvTrackStatus;
        public readonly ImageView IvTrackStatusDelivered;
        public readonly LinearLayout LlDelivery;
        public readonly RelativeLayoutSingleClick RelativeLayoutAlias;
        public readonly EditTextPrimary EditTextAlias;
        public readonly TextviewPrimary TvAliasError;
        public readonly TextviewPrimary TvAlias;
        public readonly ImageView IvEditAlias;
        public readonly ImageView IvAliasErrorInfo;
        public readonly ImageView IvClear;
        public readonly ProgressBar ProgressBarAliasLoading;
        public readonly TextviewPrimary TvMailPieceId;
        public readonly LinearLayout LlTrackingService;
        public readonly TextviewPrimary TvTrackingService;
        public readonly TextviewPrimary TvEstimatedDeliveryWindow;
        public readonly RMButtonPrimary BtnTrackLive;

        /// <summary>
        /// The layout must contain every looked-up id whose view is then used directly (the summary
        /// and delivery layouts, the live-tracking button, the alias views and the text views given
        /// accessibility flags). If FindViewById finds no match it returns null, and the next
        /// property or method call on that view throws. isAliasVisible has a default, so callers
        /// may leave it out.
        /// </summary>
        public TrackAnItemMicroSummaryHeaderViewHolder(View itemView, EventHandler handler, Activity activity, bool isAliasVisible = false) : base(itemView, handler)
        {
            var llDeliveryView = (View)itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_summary);
            llDeliveryView.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
            // With No, only the container itself is left out of the accessibility tree. Its
            // children keep their own settings, so the text views below marked Yes can still be
            // read.
            llDeliveryView.ImportantForAccessibility = ImportantForAccessibility.No;

            TvStatusDescription = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_tracking_status);
            FontHelper.SetStyle(activity, TvStatusDescription, string.Empty, Portable.Enums.FontSizeType.Large,
                Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            TvProductName = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_signed_for);
            FontHelper.SetStyle(activity, TvProductName, string.Empty, Portable.Enums.FontSizeType.Medium,
                Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            TvSenderName = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_senders_brand);
            FontHelper.SetStyle(activity, TvSenderName, string.Empty, Portable.Enums.FontSizeType.Medium,
                Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            RlSenderLogo = itemView.FindViewById<RelativeLayout>(Resource.Id.relative_layout_senders_logo);
            IvSenderLogo = itemView.FindViewById<ImageView>(Resource.Id.image_view_sender_logo);
            IvTrackSteps = itemView.FindViewById<ImageView>(Resource.Id.image_view_tracksteps);
            IvTrackStatus = itemView.FindViewById<ImageView>(Resource.Id.image_view_track_status);
            IvTrackStatusDelivered = itemView.FindViewById<ImageView>(Resource.Id.image_view_track_status_delivered);
            BtnTrackLive = itemView.FindViewById<RMButtonPrimary>(Resource.Id.button_view_live_tracking);
            // The button caption comes from the shared string resources rather than the layout, so
            // it follows whatever text StringResource provides at construction time.
            BtnTrackLive.Text = StringResource.view_live_tracking;

            LlDelivery = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_delivery);
            LlDelivery.ImportantForAccessibility = ImportantForAccessibility.No;

            TvStatusSummary = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_shipment_summary);
            FontHelper.SetStyle(activity, TvStatusSummary, string.Empty, Portable.Enums.FontSizeType.Normal,
                Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            // TvAliasError, TvAlias and EditTextAlias all get ExtraMedium Bold in the same colour,
            // so the alias looks the same whether it is being shown, edited or reported as an
            // error.
            RelativeLayoutAlias = itemView.FindViewById<RelativeLayoutSingleClick>(Resource.Id.relative_layout_alias);
            TvAliasError = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_alias_error);
            FontHelper.SetStyle(activity, TvAliasError, string.Empty, Portable.Enums.FontSizeType.ExtraMedium,
                Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            TvAlias = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_alias);
            FontHelper.SetStyle(activity, TvAlias, string.Empty, Portable.Enums.FontSizeType.ExtraMedium,
                Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            TvAlias.ImportantForAccessibility = ImportantForAccessibility.Yes;

            EditTextAlias = itemView.FindViewById<EditTextPrimary>(Resource.Id.edit_text_alias);
            // EditTextAlias is the only view in this holder whose style call gets a non-empty
            // string. It is the same your_item resource passed to SetClearLineStyle just before.
            EditTextAlias.SetClearLineStyle(StringResource.your_item);

            FontHelper.SetStyle(activity, EditTextAlias, StringResource.your_item, Portable.Enums.FontSizeType.ExtraMedium,
                Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            LlTrackingService = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_tracking_service);
            TvTrackingService = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_tracking_service);
            FontHelper.SetStyle(activity, TvTrackingService, string.Empty, Portable.Enums.FontSizeType.Medium,
                Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            IvEditAlias = itemView.FindViewById<ImageView>(Resource.Id.image_view_edit_icon);
            IvAliasErrorInfo = itemView.FindViewById<ImageView>(Resource.Id.image_view_alias_error_info);
            ProgressBarAliasLoading = itemView.FindViewById<ProgressBar>(Resource.Id.progress_bar_alias);
            IvClear = itemView.FindViewById<ImageView>(Resource.Id.image_view_alias_clear);
            // These views are only looked up here. Their styling, images and contents are left to
            // the code that binds the row.
            RvOptionsList = itemView.FindViewById<RecyclerView>(Resource.Id.recyclerview_optionslist);
            IvProofOfDelivery = itemView.FindViewById<ImageView>(Resource.Id.image_view_proof_of_delivery);

            TvMailPieceId = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_mailpiececode);
            FontHelper.SetStyle(activity, TvMailPieceId, string.Empty, Portable.Enums.FontSizeType.Medium,
                            Portable.Enums.FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
            // The mail piece id and the delivery window are marked Yes so that, with the
            // surrounding containers set to No, a screen reader announces them as separate items.
            TvMailPieceId.ImportantForAccessibility = ImportantForAccessibility.Yes;

            TvEstimatedDeliveryWindow = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_estimate_delivery_window);
            FontHelper.SetStyle(activity, TvEstimatedDeliveryWindow, string.Empty, Portable.Enums.FontSizeType.Small,
                            Portable.Enums.FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            TvEstimatedDeliveryWindow.ImportantForAccessibility = ImportantForAccessibility.Yes;
        }
    }
}
