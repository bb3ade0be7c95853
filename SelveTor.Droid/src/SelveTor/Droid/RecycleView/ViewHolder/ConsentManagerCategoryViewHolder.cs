/*
 * Row holder for one consent category with an allow/reject radio pair. The holder registers itself
 * as the group's checked-change listener. Each change becomes a callback with the row's adapter
 * position and a boolean, true for allow and false for reject, so the adapter can record the
 * choice per category.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ConsentManagerCategoryViewHolder : RecyclerView.ViewHolder,
                                                    RadioGroup.IOnCheckedChangeListener
    {
        private readonly Action<int, bool> _listener;

        public TextView Title { get; private set; }
        public TextView Body { get; private set; }
        public RadioGroup RadioGroup { get; private set; }
        public RadioButton AcceptRadioButton { get; private set; }
        public RadioButton DeclineRadioButton { get; private set; }

        public ConsentManagerCategoryViewHolder(Android.Views.View itemView, Action<int, bool> listener) : base(itemView)
        {
            _listener = listener;

            Title = itemView.FindViewById<TextView>(Resource.Id.title);
            Body = itemView.FindViewById<TextView>(Resource.Id.body);

            RadioGroup = itemView.FindViewById<RadioGroup>(Resource.Id.allow_or_reject);
            RadioGroup.SetOnCheckedChangeListener(this);

            AcceptRadioButton = itemView.FindViewById<RadioButton>(Resource.Id.rb_allow);
            DeclineRadioButton = itemView.FindViewById<RadioButton>(Resource.Id.rb_reject);
        }

        /// <summary>
        /// The RadioGroup calls this after its checked button changes, including changes made from
        /// code. When the check is cleared the id is -1, which matches neither case, so no callback
        /// is made.
        /// </summary>
        public void OnCheckedChanged(RadioGroup? group, int checkedId)
        {
            switch (checkedId)
            {
                case Resource.Id.rb_reject: _listener.Invoke(BindingAdapterPosition, false);
                    break;
                case Resource.Id.rb_allow: _listener.Invoke(BindingAdapterPosition, true);
                    break;
            }
        }
    }
}
