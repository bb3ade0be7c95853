/*
 * Holds the views of one tracking widget card for the RecyclerView adapter. It looks each view up
 * once in the inflated layout and gives the text views their single-line, ellipsis and default
 * font styles up front, so binding only has to set content. Clicks on the card container are
 * passed to the supplied listener as the holder's current adapter position. The link label is set
 * here to a fixed underlined red "more info" text and is not changed by the adapter.
 */
using System;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Google.Android.Material.Card;
using Library.SelveTor.Portable.Enums;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    internal class TrackingWidgetViewHolder : RecyclerView.ViewHolder
    {
        public MaterialCardView Card { get; private set; }
        public LinearLayoutSingleClick CardContainer { get; private set; }
        public FrameLayoutInnerShadow InnerShadow { get; private set; }
        public TextviewPrimary Title { get; private set; }
        public TextviewPrimary Subtitle { get; private set; }
        public TextviewPrimary Status { get; private set; }
        public TextviewPrimary Link { get; private set; }

        public ImageView Icon { get; private set; }
        public RelativeLayout RlSenderLogo { get; private set; }
        public ImageviewPrimary IconNoTracking { get; set; }

        public TrackingWidgetViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            Card = itemView?.FindViewById<MaterialCardView>(Resource.Id.card_container);
            CardContainer = itemView?.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_tracking_widget_card);
            IconNoTracking  = itemView.FindViewById<ImageviewPrimary>(Resource.Id.no_tracking_widget_icon);
            InnerShadow = itemView?.FindViewById<FrameLayoutInnerShadow>(Resource.Id.flInnerShadow);
            Title = itemView?.FindViewById<TextviewPrimary>(Resource.Id.tv_main_text);
            Subtitle = itemView?.FindViewById<TextviewPrimary>(Resource.Id.tv_sub_text);
            Status = itemView?.FindViewById<TextviewPrimary>(Resource.Id.tv_status);
            Link = itemView?.FindViewById<TextviewPrimary>(Resource.Id.tv_more_info);

            RlSenderLogo = itemView.FindViewById<RelativeLayout>(Resource.Id.rl_sender_img);
            Icon = itemView.FindViewById<ImageView>(Resource.Id.iv_tracking_widget_icon);

            // BindingAdapterPosition is read when the click happens, not when the holder is built,
            // so a recycled holder reports the item it is currently bound to.
            CardContainer.Click += (_, _) => listener.Invoke(BindingAdapterPosition);

            // Title is single-line but, unlike Subtitle and Status, is not ellipsized.
            Title.RemoveBasicStyle();
            Title.SetSingleLine();
            Subtitle.RemoveBasicStyle();
            Subtitle.SetSingleLine();
            Subtitle.EllipsizeAtEnd();
            Status.RemoveBasicStyle();
            Status.SetSingleLine();
            Status.EllipsizeAtEnd();
            Link.RemoveBasicStyle();

            // These three labels are styled with empty text. The adapter restyles Subtitle and
            // Status when binding, while Title's text is assigned directly and keeps this Book
            // style.
            FontHelper.SetStyle(itemView?.Context, Title, string.Empty, FontSizeType.Pt16, FontFaceType.Book,
                ColorHelper.BlackHex2A2A2D);

            FontHelper.SetStyle(itemView?.Context, Subtitle, string.Empty, FontSizeType.Pt16, FontFaceType.Bold,
                ColorHelper.BlackHex2A2A2D);

            FontHelper.SetStyle(itemView?.Context, Status, string.Empty, FontSizeType.Pt16, FontFaceType.Book,
                ColorHelper.BlackHex2A2A2D);

            // The link text and its underlined red style are set only here; the adapter never
            // touches Link.
            FontHelper.SetStyle(itemView?.Context, Link, StringResource.more_info, FontSizeType.Pt16, FontFaceType.Book,
                ColorHelper.RedHexD40918, isUnderline: true);
        }
    }
}
