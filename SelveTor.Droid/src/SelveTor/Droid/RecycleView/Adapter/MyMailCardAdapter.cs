/*
 * Shows one card per tuple, with Item1 as the title and Item2 as the action run when the card is
 * tapped. The card at the last position is marked through IsLast.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Runtime;

using AndroidX.RecyclerView.Widget;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class MyMailCardAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Each tuple holds a title (Item1) and an optional tap action (Item2).
        /// </summary>
        private IList<Tuple<string, Action>> cards;

        public override int ItemCount => cards.Count();

        public MyMailCardAdapter(IList<Tuple<string, Action>> cards)
        {
            this.cards = cards;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is MyMailCardViewHolder viewHolder))
            {
                return;
            }

            viewHolder.Title = cards[position].Item1;

            // Only the final position sets IsLast; for example, with 3 cards that is position 2.
            if (position == this.ItemCount - 1)
            {
                viewHolder.IsLast = true;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cell_my_mail_action, parent, false);
            return new MyMailCardViewHolder(itemView, OnClick);
        }

        /// <summary>
        /// Runs the tapped card's action if it is set. It is virtual so a subclass can change what
        /// a tap does.
        /// </summary>
        protected virtual void OnClick(int position)
        {
            cards[position].Item2?.Invoke();
        }
    }
}
