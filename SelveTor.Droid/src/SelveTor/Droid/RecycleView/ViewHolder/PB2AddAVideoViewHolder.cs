/*
 * Collects the views of one add-a-video card: the card containers, a radio button, a description
 * text, and a thumbnail with a play icon inside a frame. Only the description is styled here.
 * Selection, thumbnails and taps are left to the code that binds the holder, which reads these
 * public fields.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    class PB2AddAVideoViewHolder : RecyclerView.ViewHolder
    {
        public RadioButton rb_add_a_video;
        public TextviewPrimary tv_video_description;
        public LinearLayout ll_add_video_radio_select;
        public FrameLayout fl_play_thumbnail_select;
        public ImageView iv_thumbnail;
        public ImageView iv_play;
        public LinearLayout ll_card;
        public LinearLayout ll_inner_card;
        /// <summary>
        /// No listener is taken, so this holder subscribes to no events.
        /// </summary>
        public PB2AddAVideoViewHolder(View view) : base(view)
        {
            ll_card = view.FindViewById<LinearLayout>(Resource.Id.ll_card);
            ll_inner_card = view.FindViewById<LinearLayout>(Resource.Id.ll_inner_card);
            // The field name differs from its resource id, ll_click_object_select.
            ll_add_video_radio_select = view.FindViewById<LinearLayout>(Resource.Id.ll_click_object_select);
            rb_add_a_video = view.FindViewById<RadioButton>(Resource.Id.rb_add_a_video);
            tv_video_description = view.FindViewById<TextviewPrimary>(Resource.Id.tv_video_description);
            FontHelper.SetStyle(view.Context, tv_video_description, null, FontSizeType.Level4, FontFaceType.SemiBold, ColorHelper.BlackHex2A2A2D);
            fl_play_thumbnail_select = view.FindViewById<FrameLayout>(Resource.Id.fl_play_thumbnail_select);
            iv_thumbnail = view.FindViewById<ImageView>(Resource.Id.iv_thumbnail);
            iv_play = view.FindViewById<ImageView>(Resource.Id.iv_play);
        }
    }
}
