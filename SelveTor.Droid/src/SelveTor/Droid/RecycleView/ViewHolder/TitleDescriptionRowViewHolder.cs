/*
 * Extends the title row holder with a description text view found by its own id; title lookup,
 * click wiring and icon change come from the base class.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.CustomWidgets;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class TitleDescriptionRowViewHolder : TitleRowViewHolder
    {
        private ImageView imageView;

        public TitleDescriptionRowViewHolder(View itemView, Action<int> listener) : base(itemView, listener)
        {
            Description = itemView.FindViewById<TextviewPrimary>(Resource.Id.textview_description);
        }

        public TextviewPrimary Description { get; }
    }
}
