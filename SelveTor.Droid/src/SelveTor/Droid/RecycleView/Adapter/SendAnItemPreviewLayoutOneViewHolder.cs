/*
 * Looks up the views of one send-an-item preview row once, when the holder is created, so an
 * adapter can set them directly without further searches. Besides the title, message and image
 * inside top and bottom sections, this holder also finds a link area with its own text and icon.
 * The layout sections have public setters, while the text and image views are set only here.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class SendAnItemPreviewLayoutOneViewHolder : RecyclerView.ViewHolder
    {
        public TextviewPrimary Title { get; private set; }
        public TextviewPrimary Message { get; private set; }
        public ImageView ImageView { get; private set; }
        public LinearLayout LinearLayout { get; set; }
        public LinearLayout LinearLayoutTop { get; set; }
        public LinearLayout LinearLayoutBottom { get; set; }

        public LinearLayout LinkLinearLayout { get; set; }

        public TextviewPrimary LinkMessage { get; private set; }
        public ImageView LinkImageView { get; private set; }

        public SendAnItemPreviewLayoutOneViewHolder(View itemView) : base(itemView)
        {
            LinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.view_send_an_item_preview_item);
            LinearLayoutTop = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_top);
            LinearLayoutBottom = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_bottom);
            Title = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_title);
            Message = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_message);
            ImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view_image);

            // The three link views come from ids that the other preview holders do not look up.
            LinkLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_link);
            LinkMessage = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_link);
            LinkImageView = itemView.FindViewById<ImageView>(Resource.Id.image_view_link);
        }
    }
}
