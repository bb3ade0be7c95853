/*
 * Holds the views of one event entry in a vertical timeline: a status image with a line above and
 * below it, the event name, date and time, location, a down arrow and a divider. The constructor
 * forwards the caller's EventHandler to the base holder and styles the views once, so later
 * binding only needs to change content and visibility. The green top and bottom lines of each row
 * join up with those of the neighbouring rows to form the timeline's connecting line.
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
    public class TrackAnItemResultEventsViewHolder : RecyclerViewHolderBase
    {
        /// <summary>
        /// Public fields rather than properties, so callers can also reassign them; the constructor
        /// assigns each one.
        /// </summary>
        public LinearLayout ll_root;
        public View top_line;
        public ImageView iv_status_image;
        public View bottom_line;
        public TextviewPrimary tv_event_name;
        public TextviewPrimary tv_event_date_time;
        public TextviewPrimary tv_location;
        public ImageView iv_down_arrow;
        public View divider_line;
        public LinearLayout ll_secondarylabels;
        public LinearLayout linear_layout_right;


        public TrackAnItemResultEventsViewHolder(View itemView, System.EventHandler handler, Activity activity)
            : base(itemView, handler)
        {
            // Every id looked up here must exist in the event layout; a missing id makes
            // FindViewById return null, and the colour calls that follow would throw.
            ll_root = itemView.FindViewById<LinearLayout>(Resource.Id.ll_root);
            ll_root.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);

            // Top and bottom lines get the same green, so the segments of consecutive rows read as
            // one continuous line.
            top_line = itemView.FindViewById<View>(Resource.Id.top_line);
            top_line.SetBackgroundColor(ColorHelper.GoGreenHex62A531);

            bottom_line = itemView.FindViewById<View>(Resource.Id.bottom_line);
            bottom_line.SetBackgroundColor(ColorHelper.GoGreenHex62A531);
             
            iv_status_image = itemView.FindViewById<ImageView>(Resource.Id.image_view_status);

            // The secondary-labels container, right-hand layout, status image and down arrow are
            // only looked up here and keep the styling from the layout file.
            ll_secondarylabels = itemView.FindViewById<LinearLayout>(Resource.Id.ll_secondarylabels);
            linear_layout_right = itemView.FindViewById<LinearLayout>(Resource.Id.linear_layout_right);


            tv_event_name = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_event_name);

            // Event name uses SIXTEEN bold, a step above the FOURTEEN regular date, time and
            // location text below it.
            FontHelper.SetStyle(activity, tv_event_name, string.Empty, FontSizeType.SIXTEEN,
                FontFaceType.Bold, ColorHelper.BlackHex2A2A2D, null);

            iv_down_arrow = itemView.FindViewById<ImageView>(Resource.Id.image_view_down);
            

            tv_event_date_time = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_event_date_time);

            FontHelper.SetStyle(activity, tv_event_date_time, string.Empty, FontSizeType.FOURTEEN,
                FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);


            tv_location = itemView.FindViewById<TextviewPrimary>(Resource.Id.text_view_location);

            FontHelper.SetStyle(activity, tv_location, string.Empty, FontSizeType.FOURTEEN,
                FontFaceType.Regular, ColorHelper.BlackHex2A2A2D, null);

            divider_line = itemView.FindViewById<View>(Resource.Id.divider_line);
            // A light grey divider separates this event from the next, in contrast to the green
            // timeline lines.
            divider_line.SetBackgroundColor(ColorHelper.LightGreyHexDCDCDE);
        }
    }
}
