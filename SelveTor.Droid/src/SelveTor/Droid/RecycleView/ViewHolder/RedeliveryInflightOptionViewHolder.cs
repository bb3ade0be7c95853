/*
 * Holds one option row of the in-flight redelivery list as a single button. Its text and click
 * handling are not set in this class, and the activity argument is unused.
 */
using Android.Views;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryInflightOptionViewHolder : RecyclerViewHolderBase
    {
        public ButtonSecondary button_option { get; set; }

        #region Constructor
        public RedeliveryInflightOptionViewHolder(View itemView, Android.App.Activity activity) : base(itemView)
        {
            button_option = itemView.FindViewById<ButtonSecondary>(Resource.Id.button_option);
        }
        #endregion
    }
}
