/*
 * Holds the promotion preview row's views, looked up once by resource ID when the holder is
 * created, so D2DPromotionPreviewAdapter can bind each promotion without repeated lookups.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.Adapter
{
    internal class D2DPromotionPreviewLayoutViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// There are two title views because the adapter shows the title either below or above the
        /// image and hides the other.
        /// </summary>
        public TextviewPrimary TitleBelowImage { get; private set; }
        public TextviewPrimary TitleAboveImage { get; private set; }

        public TextviewPrimary Subtitle { get; private set; }

        public TextviewPrimary Message { get; private set; }

        public ImageView ImageView { get; private set; }

        /// <summary>
        /// These are the top and bottom sections whose backgrounds the adapter sets to white on
        /// every bind.
        /// </summary>
        public LinearLayout LinearLayoutTop { get; set; }
        public LinearLayout LinearLayoutBottom { get; set; }

        /// <summary>
        /// At most one of the three buttons is visible at a time; the adapter picks it from the
        /// promotion's button type.
        /// </summary>
        public RMButtonPrimary ButtonPrimary { get; set; }

        public RMButtonSecondary ButtonSecondary { get; set; }

        public RMButtonTertiary ButtonTertiary { get; set; }

        /// <summary>
        /// Every lookup uses ?., so a null itemView leaves all properties null. An ID absent from
        /// the layout also gives null, and the adapter's binding expects every view to be present.
        /// </summary>
        public D2DPromotionPreviewLayoutViewHolder(View itemView) : base(itemView)
        {
            LinearLayoutTop = itemView?.FindViewById<LinearLayout>(Resource.Id.linear_top_layout);
            LinearLayoutBottom = itemView?.FindViewById<LinearLayout>(Resource.Id.linear_bottom_layout);
            TitleAboveImage = itemView?.FindViewById<TextviewPrimary>(Resource.Id.text_view_promotion_title_above_image);
            TitleBelowImage = itemView?.FindViewById<TextviewPrimary>(Resource.Id.text_view_promotion_title_below_image);
            Subtitle = itemView?.FindViewById<TextviewPrimary>(Resource.Id.text_view_promotion_subtitle);
            Message = itemView?.FindViewById<TextviewPrimary>(Resource.Id.text_view_message);
            ImageView = itemView?.FindViewById<ImageView>(Resource.Id.image_view);
            ButtonPrimary = itemView?.FindViewById<RMButtonPrimary>(Resource.Id.rm_button_primary);
            ButtonSecondary = itemView?.FindViewById<RMButtonSecondary>(Resource.Id.rm_button_secondary);
            ButtonTertiary = itemView?.FindViewById<RMButtonTertiary>(Resource.Id.rm_button_tertiary);
        }
    }
}
