using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace SelveTor.Droid.RecycleView
{
    /// <summary>
    /// Row of a checkbox list. Ticking or unticking the box passes the row position and the new
    /// state to the callback.
    /// </summary>
    public class CheckBoxViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout ll_checkbox_row { get; private set; }
        public CheckBox CheckBox { get; private set; }
        public TextView CheckBoxText { get; private set; }

        public CheckBoxViewHolder(View itemView, Action<int, bool> checkBoxChecked) : base(itemView)
        {
            ll_checkbox_row = itemView.FindViewById<LinearLayout>(Resource.Id.ll_checkbox_row);
            CheckBox = itemView.FindViewById<CheckBox>(Resource.Id.checkbox);
            CheckBoxText = itemView.FindViewById<TextView>(Resource.Id.text_view_checkbox);

            // The position is read when the box changes, so it stays right after the row is reused.
            CheckBox.CheckedChange += (sender, e) => checkBoxChecked?.Invoke(BindingAdapterPosition, e.IsChecked);
        }
    }
}
