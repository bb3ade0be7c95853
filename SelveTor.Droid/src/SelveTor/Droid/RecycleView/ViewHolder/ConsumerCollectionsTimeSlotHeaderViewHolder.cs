/*
 * Header row above a list of collection dates, showing a fixed localized prompt and a count line.
 * Both text views are made focusable and important for accessibility so screen readers stop on
 * each one. Setting NumberOfDates stores the number and rewrites the count line at once, so the
 * view and the property stay in step.
 */
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsumerCollectionsTimeSlotHeaderViewHolder : RecyclerView.ViewHolder
    {
        private TextviewPrimary tvTitle;
        private TextviewPrimary tvNumberOfDates;
        private int numberOfDates;
        /// <summary>
        /// For example, setting 3 formats StringResource.there_are_n_dates_available_ with 3 and
        /// puts the result on screen. The getter only returns the stored number.
        /// </summary>
        public int NumberOfDates
        {
            get
            {
                return numberOfDates;
            }
            set
            {
                numberOfDates = value;
                tvNumberOfDates.Text = string.Format(StringResource.there_are_n_dates_available_, numberOfDates);
            }
        }
        
        public ConsumerCollectionsTimeSlotHeaderViewHolder(Android.Views.View itemView) : base(itemView)
        {
            tvTitle = itemView.FindViewById<TextviewPrimary>(Resource.Id.title);

            FontHelper.SetStyle(
                itemView.Context,
                tvTitle,
                StringResource.choose_a_collection_date,
                FontSizeType.Large18,
                FontFaceType.Normal, 
                ColorHelper.DarkGreyHex6C6C6C);

            tvTitle.Focusable = true;
            tvTitle.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;

            tvNumberOfDates = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_numberOfDates);

            FontHelper.SetStyle(
                itemView.Context,
                tvNumberOfDates,
                string.Empty,
                FontSizeType.Small14_16,
                FontFaceType.Normal, 
                ColorHelper.DarkGreyHex6C6C6C);

            tvNumberOfDates.Focusable = true;
            tvNumberOfDates.ImportantForAccessibility = Android.Views.ImportantForAccessibility.Yes;

            // This must stay after tvNumberOfDates is found, because the setter writes to that
            // view. It also gives the count line its text for zero before any binding.
            this.NumberOfDates = 0;
        }
    }
}
