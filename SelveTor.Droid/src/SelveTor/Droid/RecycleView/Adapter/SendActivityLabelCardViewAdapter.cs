/*
 * Shows a list of cards, each with a description and an arrow, where tapping one runs its Action
 * and highlights it. OnClick is handed to each holder; it stores the tapped position and refreshes
 * every row. OnBindViewHolder then paints the chosen card red with white text and arrow, and all
 * others white with a red arrow. No card is highlighted until the first tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.RecycleView.ViewHolder;
using static Library.SelveTor.Shared.Helper.ColorHelper;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class SendActivityLabelCardViewAdapter : RecyclerView.Adapter
    {
        private readonly IEnumerable<Card> cards;
        /// <summary>
        /// Position of the highlighted card; null means none, and null never equals a position in
        /// the bind check.
        /// </summary>
        private int? _selectedPosition;

        public SendActivityLabelCardViewAdapter(IEnumerable<Card> cards)
        {
            this.cards = cards;
        }

        void OnClick(int position)
        {
            // A card with no Action is still highlighted when tapped.
            cards.ElementAt(position).Action?.Invoke();
            _selectedPosition = position;

            // A full refresh repaints the previously highlighted card as well as the new one.
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return cards.Count(); }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is SendActivityLabelCardViewHolder castedHolder))
                return;

            castedHolder.Title.Text = cards.ElementAt(position).Description;

            if (_selectedPosition == position)
            {
                castedHolder.CardView.SetBackgroundColor(RedHexD40918);
                castedHolder.ArrowImage.SetColorFilter(WhiteHexFFFFFF);
                castedHolder.Title.SetTextColor(WhiteHexFFFFFF);
            }
            else
            {
                castedHolder.CardView.SetBackgroundColor(WhiteHexFFFFFF);
                castedHolder.ArrowImage.SetColorFilter(RedHexD40918);
                castedHolder.Title.SetTextColor(BlackHex2A2A2D);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_send_activity_label_card, parent, false);

            return new SendActivityLabelCardViewHolder(itemView, OnClick);
        }
    }
}
