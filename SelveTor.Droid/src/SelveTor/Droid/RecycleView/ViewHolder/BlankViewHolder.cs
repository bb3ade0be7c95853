/*
 * A view holder that only wraps its item view, passing null as the base's second argument.
 */
using Android.Views;
using SelveTor.Droid.RecycleView.ViewHolder.Base;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class BlankViewHolder : RecyclerViewHolderBase
    {
        public BlankViewHolder(View itemView) : base(itemView, null)
        {
        }
    }
}
