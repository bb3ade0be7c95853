/*
 * Holds one message centre row: date, title and body texts, an unread marker and a row icon, all
 * inside a single-click layout. The texts are styled empty once here so binding only sets their
 * content.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.Activities;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class MessageCentreViewHolder : RecyclerViewHolderBase
    {
        public TextviewPrimary text_view_date;
        public TextviewPrimary text_view_title;
        public TextviewPrimary text_view_body;

        public ImageView image_view_message_unread;
        public ImageView image_view_row_icon;
        public LinearLayoutSingleClick linear_layout_message { get; set; }


        /// <summary>
        /// The activity is only used for styling the texts; the handler is passed on to the base
        /// class.
        /// </summary>
        public MessageCentreViewHolder(Android.Views.View itemView, EventHandler handler, Activity activity) : base(itemView, handler)
        {
            linear_layout_message = itemView.FindViewById<LinearLayoutSingleClick>(Resource.Id.ll_message);

            text_view_date = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_date);
            // Date and body use the small body size, while the title uses the bold subheading
            // size.
            FontHelper.SetStyle(activity, text_view_date, string.Empty, FontSizeType.BodySmall, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            text_view_title = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_title);
            FontHelper.SetStyle(activity, text_view_title, string.Empty, FontSizeType.Subheading, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);

            text_view_body = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_body);
            FontHelper.SetStyle(activity, text_view_body, string.Empty, FontSizeType.BodySmall, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

            // The row icon is found by the settings_arrow id.
            image_view_row_icon = itemView.FindViewById<ImageView>(Resource.Id.settings_arrow);
            image_view_message_unread = itemView.FindViewById<ImageView>(Resource.Id.iv_message_unread);
        }
    }
}
