/*
 * Looks up the views of one send-an-item preview row once, when the holder is created, so an
 * adapter can fill the title, message and image and reach the top and bottom sections directly. It
 * uses the same ids as the layout one holder, without the link views.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class SendAnItemPreviewLayoutThreeViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; private set; }
        public TextviewPrimary Message { get; private set; }
        public ImageView ImageView { get; private set; }
        /// <summary>
        /// The layout sections have public setters, unlike the text and image views.
        /// </summary>
        public LinearLayout LinearLayout { get; set; }
        public LinearLayout LinearLayoutTop { get; set; }
        public LinearLayout LinearLayoutBottom { get; set; }

        public SendAnItemPreviewLayoutThreeViewHolder(View itemView) : base(itemView)
        {
            LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.view_send_an_item_preview_item);
            LinearLayoutTop = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_top);
            LinearLayoutBottom = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_bottom);
            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_title);
            Message = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_message);
            ImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view_image);
        }
    }
}
