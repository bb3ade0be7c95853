/*
 * Binds the pair of action buttons in the redelivery history list. It looks up both buttons in the
 * inflated row and sets their text. Taps on the book-another button go to the hosting activity,
 * but only when that activity is a RedeliveryHistoryActivity.
 */
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryHistoryButtonsViewHolder : RecyclerViewHolderBase
    {
        public ButtonSingleClick button_arrange_another_redelivery { get; set; }
        public ButtonSingleClick button_delete_history { get; set; }

        #region Constructor
        public RedeliveryHistoryButtonsViewHolder(Android.App.Activity activity, View itemView) : base(itemView)
        {
            button_arrange_another_redelivery = itemView.FindViewById<ButtonSingleClick>(Resource.Id.button_arrange_another_redelivery);
            FontHelper.SetStyle(activity, button_arrange_another_redelivery, StringResource.book_another_redelivery);
            // Because of the pattern match, the book-another button does nothing when the holder
            // is created from any other activity type. No handler is attached to the delete button
            // in this class.
            if (activity is RedeliveryHistoryActivity redeliveryHistoryActivity)
            {
                button_arrange_another_redelivery.Click += (sender, args) =>
                {
                    redeliveryHistoryActivity.BookAnotherRedeliveryClick(sender, args);
                };
            }

            button_delete_history = itemView.FindViewById<ButtonSecondary>(Resource.Id.button_delete);
            button_delete_history.Text = StringResource.delete_history;
        }
        #endregion
    }
}
