/*
 * Lists menu cards from a sequence of GeneralMenuCard, showing each card's title, description,
 * colour block and icon. A card with IsVisible false is collapsed to zero size instead of removed,
 * so positions still match the sequence. A tap runs the card's Action, and a few titles get their
 * own icon padding and scale. Update swaps in a new list and refreshes every row.
 */
using Android.App;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.RecycleView.Adapter
{
    class GeneralMenuActivityCardViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Positions are indices into this sequence, and Count() and ElementAt walk it again on
        /// each call unless it is a list.
        /// </summary>
        private IEnumerable<GeneralMenuCard> cards;
        private readonly Activity activity;

        public GeneralMenuActivityCardViewAdapter(Activity activity, IEnumerable<GeneralMenuCard> cards)
        {
            this.activity = activity;
            this.cards = cards;
        }

        public void Update(List<GeneralMenuCard> menuModels)
        {
            cards = menuModels;
            NotifyDataSetChanged();
        }

        public override int ItemCount => cards.Count();

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            var itemView = Android.Views.LayoutInflater.From(parent.Context)
                ?.Inflate(Resource.Layout.view_card_general, parent,
                    attachToRoot: false);
            // The holder reports taps by position, which OnClick maps back to a card.
            var holder = new GeneralMenuCardViewHolder(itemView, OnClick);
            // Links the holder's inner-shadow frame to its card layout through viewBelow.
            holder.fl_innershadow.viewBelow = holder.ll_card;
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is GeneralMenuCardViewHolder cardHolder)
            {
                var generalMenuCard = cards.ElementAt(position);

                // Besides Gone, zero-sized layout params keep a hidden card from taking space; the
                // visible branch restores full-width, wrap-content params because a recycled
                // holder may still carry the 0x0 params.
                if (!generalMenuCard.IsVisible)
                {
                    holder.ItemView.Visibility = Android.Views.ViewStates.Gone;
                    holder.ItemView.LayoutParameters = new RecyclerView.LayoutParams(0, 0);
                    return;
                }
                else
                {
                    holder.ItemView.Visibility = Android.Views.ViewStates.Visible;
                    holder.ItemView.LayoutParameters = new RecyclerView.LayoutParams(RecyclerView.LayoutParams.MatchParent, RecyclerView.LayoutParams.WrapContent);
                }

                // Makes the card layout's outline clip its children.
                cardHolder.ll_card.ClipToOutline = true;

                cardHolder.tv_title.Text = generalMenuCard.Title;
                cardHolder.tv_subtitle.Text = generalMenuCard.Description;

                cardHolder.tv_title.RemoveBasicStyle();
                cardHolder.tv_subtitle.RemoveBasicStyle();
                cardHolder.ll_icon.SetBackgroundColor(generalMenuCard.Color);
                cardHolder.iv_icon.SetImageResource(generalMenuCard.CardViewImage);

                SetImageConfig(cardHolder, generalMenuCard.Title);
            }
        }

        private void OnClick(int position)
        {
            // Action is optional, so a card without one ignores taps.
            var generalMenuCard = cards.ElementAt(position);

            generalMenuCard.Action?.Invoke();
        }

        /// <summary>
        /// Matches on the localized menu titles, and a card whose title matches none keeps the
        /// holder's current padding and scale. SetPadding takes pixel values in left, top, right,
        /// bottom order.
        /// </summary>
        private void SetImageConfig(GeneralMenuCardViewHolder cardHolder, string title)
        {
            if (title == StringResource.return_an_item)
            {
                cardHolder.iv_icon.SetPadding(20, 0, 0, 20);
                cardHolder.iv_icon.SetScaleType(ImageView.ScaleType.FitEnd);
            }
            else if (title == StringResource.find_services_near_you)
            {
                cardHolder.iv_icon.SetPadding(20, 0, 20, 0);
                cardHolder.iv_icon.SetScaleType(ImageView.ScaleType.CenterCrop);
            }
            else if (title == StringResource.find_a_postcode_or_address)
            {
                cardHolder.iv_icon.SetPadding(0, 20, 0, 20);
                cardHolder.iv_icon.SetScaleType(ImageView.ScaleType.FitEnd);
            }
            else if (title == StringResource.book_a_redelivery || title == StringResource.redelivery_history || title == StringResource.ar_special_stamps)
            {
                cardHolder.iv_icon.SetScaleType(ImageView.ScaleType.FitXy);
            }
            else if (title == StringResource.counterfeit_stamp_scanner)
            {
                cardHolder.iv_icon.SetPadding(20, 35, 20, 30);
                cardHolder.iv_icon.SetScaleType(ImageView.ScaleType.FitCenter);
            }
        }
    }

    /// <summary>
    /// Menu entry data added on top of Card; IsVisible defaults to true, so a card shows unless it
    /// is hidden on purpose.
    /// </summary>
    public class GeneralMenuCard : Card
    {
        public string Title { get; set; }
        public int CardViewImage { get; set; }
        public Android.Graphics.Color Color { get; set; }
        public bool IsVisible { get; set; } = true;
    }
}
