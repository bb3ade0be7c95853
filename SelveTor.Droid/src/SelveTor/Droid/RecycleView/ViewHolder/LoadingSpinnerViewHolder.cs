/*
 * Holder for a loading row. It passes the view and handler to the base class and looks up the
 * progress bar without keeping a reference to it.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class LoadingSpinnerViewHolder : RecyclerViewHolderBase
    {
        public LoadingSpinnerViewHolder(View itemView, EventHandler handler, Activity activity) : base(itemView, handler)
        {
            ProgressBar MyProgressBar = itemView.FindViewById<ProgressBar>(Resource.Id.pb_progressbar_drag);
        }
    }
}
