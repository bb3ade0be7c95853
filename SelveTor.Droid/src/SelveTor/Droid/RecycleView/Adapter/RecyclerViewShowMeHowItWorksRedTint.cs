/*
 * Reuses its base class's title-and-description row binding, supplying a red-tinted row layout
 * through GetRowLayoutResourceId.
 */
using Android.Runtime;
using Android.Widget;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class RecyclerViewShowMeHowItWorksRedTint : RecyclerViewRowTitleDescription
    {
        public override int GetRowLayoutResourceId()
        {
            return Resource.Layout.recyclerview_row_show_me_how_it_works_red_tint;
        }
    }
}
