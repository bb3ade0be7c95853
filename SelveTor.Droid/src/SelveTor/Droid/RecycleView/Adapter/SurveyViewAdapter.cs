/*
 * A survey option list with one choice at a time. The holder calls OnClickAsync on a tap. That
 * method records the row, awaits the caller's callback with the option's Id, and then redraws
 * every row so only the recorded row shows as selected. Nothing is selected at first.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Shared.ConsummerCollectionAbandonSurvey;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Android.Views.View;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class SurveyViewAdapter : RecyclerView.Adapter
    {
        private readonly List<SurveyOption> options;

        /// <summary>
        /// -1 means no option is chosen yet, so every row binds unselected.
        /// </summary>
        private int selectedPosition;

        private readonly Func<int, Task> optionSelectAction;

        public override int ItemCount => options.Count;

        public SurveyViewAdapter(
            List<SurveyOption> options,
            Func<int, Task> optionSelectAction)
        {
            selectedPosition = -1;

            this.options = options;

            this.optionSelectAction = optionSelectAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SurveyOptionViewHolder optionHolder)
            {
                optionHolder.Content.Text = options[position].Text;

                // Both branches are needed because recycled holders keep the state from their last
                // binding.
                if (selectedPosition == position)
                {
                    optionHolder.Select();
                }
                else
                {
                    optionHolder.Unselect();
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView =
                LayoutInflater.From(parent.Context).
                                Inflate(Resource.Layout.LayoutViewHolderSurveyOption, parent, false);

            return new SurveyOptionViewHolder(itemView, OnClickAsync);
        }

        private async Task OnClickAsync(int position)
        {
            // The position is stored before the await, but rows redraw only after the callback's
            // task finishes, so the highlight appears after the callback completes.
            this.selectedPosition = position;

            var selectedOption = options[position];

            await this.optionSelectAction?.Invoke(selectedOption.Id);

            base.NotifyDataSetChanged();
        }
    }
}
