/*
 * Holds the single show-more-locations button of a list row, which is looked up once in the
 * constructor and given its text. The activity parameter is not used here, and no click handler is
 * attached in this class.
 */
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class RedeliveryHistoryShowMoreLocationsViewHolder : RecyclerViewHolderBase
    {
        public readonly ButtonSecondary button_show_more_locations;

        #region Constructor
        public RedeliveryHistoryShowMoreLocationsViewHolder(Android.App.Activity activity, View itemView) : base(itemView)
        {
            button_show_more_locations = itemView.FindViewById<ButtonSecondary>(Resource.Id.button_show_more_locations);
            button_show_more_locations.Text = StringResource.show_more_locations;
        }
        #endregion
    }
}
