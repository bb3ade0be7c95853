/*
 * Holder for one selectable collection time slot showing a weekday, a date and a time. Weekday,
 * Date and Time keep no state of their own: each reads and writes the Text of its text view. The
 * whole row is clickable and reports the current binding adapter position to the listener.
 * Selection is only visual: Select switches to the selected background with white text, and
 * Unselect restores the normal background and the constructor's text colors. The holder does not
 * record which of the two applies.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsumerCollectionsTimeSlotViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Background container whose drawable is swapped by Select and Unselect.
        /// </summary>
        LinearLayout timeSlotLayout;
        
        TextviewPrimary tvWeekDay;
        public string Weekday
        {
            get
            {
                return tvWeekDay.Text;
            }
            set
            {
                tvWeekDay.Text =  value;
            }
        }

        TextviewPrimary tvDate;
        public string Date
        {
            get
            {
                return tvDate.Text;
            }
            set
            {
                tvDate.Text =  value;
            }
        }

        TextviewPrimary tvTime;
        public string Time
        {
            get
            {
                return tvTime.Text;
            }
            set
            {
                tvTime.Text =  value;
            }
        }
        
        public ConsumerCollectionsTimeSlotViewHolder(Android.Views.View itemView, Action<int> listener) : base(itemView)
        {
            timeSlotLayout = itemView.FindViewById<LinearLayout>(Resource.Id.ll_time_slot_background);
            
            this.tvWeekDay = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_weekday);
            FontHelper.SetStyle(
                itemView.Context,
                tvWeekDay,
                string.Empty,
                FontSizeType.Small14_16,
                FontFaceType.Bold, 
                ColorHelper.BlackHex2A2A2D);

            this.tvDate = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_date);
            FontHelper.SetStyle(
                itemView.Context,
                tvDate,
                string.Empty,
                FontSizeType.Small14_16,
                FontFaceType.Normal, 
                ColorHelper.DarkGreyHex6C6C6C);
            
            this.tvTime = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_time);
            FontHelper.SetStyle(
                itemView.Context,
                tvTime,
                string.Empty,
                FontSizeType.Small14_16,
                FontFaceType.Normal, 
                ColorHelper.DarkGreyHex6C6C6C);
            
            itemView.Click += (sender, e) => { listener.Invoke(BindingAdapterPosition); };
        }

        /// <summary>
        /// Gone removes the time text along with the space it takes in the row. This class has no
        /// method that shows it again.
        /// </summary>
        public void HideTime()
        {
            tvTime.Visibility = Android.Views.ViewStates.Gone;
        }

        /// <summary>
        /// Because views are recycled, a holder that is rebound to another row keeps the selected
        /// look until Unselect is called.
        /// </summary>
        public void Select()
        {
            timeSlotLayout.SetBackgroundResource(Resource.Drawable.selector_weight_item_selected);
            tvWeekDay.SetTextColor(ColorHelper.WhiteHexFFFFFF);
            tvDate.SetTextColor(ColorHelper.WhiteHexFFFFFF);
            tvTime.SetTextColor(ColorHelper.WhiteHexFFFFFF);
        }
        
        /// <summary>
        /// These colors match those set in the constructor: the weekday is near-black, and the date
        /// and time are dark grey.
        /// </summary>
        public void Unselect()
        {
            timeSlotLayout.SetBackgroundResource(Resource.Drawable.weight_item_background);
            tvWeekDay.SetTextColor(ColorHelper.BlackHex2A2A2D);
            tvDate.SetTextColor(ColorHelper.DarkGreyHex6C6C6C);
            tvTime.SetTextColor(ColorHelper.DarkGreyHex6C6C6C);
        }
    }
}
