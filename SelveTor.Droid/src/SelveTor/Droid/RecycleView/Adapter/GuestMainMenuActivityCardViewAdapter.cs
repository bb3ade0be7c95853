/*
 * Shows home menu cards in one card layout, filling title, description, icon and layout from each
 * HomeCard. Taps report the card's position, with a null title, to the optional
 * IGenericListAdapter. Binding also sets the card's background and clipping, adds a left margin
 * for highlighted cards and a minimum height, and collapses cards whose IsVisible is false to zero
 * size. Update replaces the sequence and refreshes all rows.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using Microsoft.Maui.Platform;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class GuestMainMenuActivityCardViewAdapter : RecyclerView.Adapter
    {
        private IEnumerable<HomeCard> cards;

        /// <summary>
        /// Optional and null by default in the constructor; when null, taps do nothing.
        /// </summary>
        private IGenericListAdapter iGenericListAdapter;

        public GuestMainMenuActivityCardViewAdapter(IEnumerable<HomeCard> cards, IGenericListAdapter iGenericListAdapter = null)
        {
            this.cards = cards;
            this.iGenericListAdapter = iGenericListAdapter;
        }

        public void Update(IEnumerable<HomeCard> cards)
        {
            this.cards = cards;
            NotifyDataSetChanged();
        }

        public override int ItemCount => cards.Count();

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                    ?.Inflate(Resource.Layout.view_card_guest_main_menu_layout_three, parent,
                    attachToRoot: false);
            var holder = new MainMenuActivityCardLayoutThree(itemView);
            holder.fl_innershadow.viewBelow = holder.card_container;
            // The position is read at tap time through BindingAdapterPosition because holders are
            // recycled.
            holder.card_container.Click += (s, e) =>
            {
                iGenericListAdapter?.RowClicked(holder.BindingAdapterPosition, null);
            };

            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Guards against a null or empty sequence and a position past its end; in those cases
            // the holder is left unbound.
            if (cards != null && cards.Any() && position < cards.Count())
            {
                var cardModel = cards.ElementAt(position);

                // The holder is built as MainMenuActivityCardLayoutThree, and binding goes ahead
                // only when it is also a MainMenuCardViewHolder.
                if (holder is MainMenuCardViewHolder cardHolder)
                {
                    cardHolder.Title.Text = cardModel.Title;
                    FontHelper.SetStyle(Android.App.Application.Context, cardHolder.Description, cardModel.Description, FontSizeType.Level03, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
                    // Checked after styling, so a card with an empty description hides the view
                    // and leaves no blank line.
                    cardHolder.Description.Visibility = cardHolder.Description.Text == string.Empty ? ViewStates.Gone : ViewStates.Visible;

                    cardHolder.card_container.SetBackgroundResource(Resource.Drawable.custom_card_container_background);
                    cardHolder.card_container.SetClipToOutline(true);


                    cardHolder.Card.CardBackgroundColor = ColorStateList.ValueOf(ColorHelper.RedButtonHexDA202A);

                    (holder as MainMenuCardViewHolder).ItemView.FindViewById<LinearLayout>(Resource.Id.ll_item_child).SetClipToOutline(true);

                    var params_ = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent);

                    // Resource ids are positive, so a value of 0 or less means the card has no
                    // icon and the image is hidden.
                    if (cardModel.CardIconId > 0)
                    {
                        cardHolder.CardIcon.SetImageResource(cardModel.CardIconId, ColorHelper.RedHexD40918);
                        cardHolder.CardIcon.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        cardHolder.CardIcon.Visibility = ViewStates.Gone;
                    }

                    // Highlighted cards are shifted right by 18 pixels inside their frame, and the
                    // others sit flush, which also resets a recycled holder.
                    if (!cardModel.Highlighted)
                    {
                        params_.SetMargins(0, 0, 0, 0);
                    }
                    else
                    {
                        params_.SetMargins(18, 0, 0, 0);
                    }

                    cardHolder.card_container.LayoutParameters = params_;

                    // The dimension value is cast to int, which drops any fraction.
                    int minHeight = (int)ResourcesHelper.GetDimension(Android.App.Application.Context, Resource.Dimension.card_home_item_min_height);
                    holder?.ItemView?.SetMinimumHeight(minHeight);

                    // A hidden card is collapsed with zero-sized params after its other fields
                    // have been bound. A visible card gets full width, wrap-content height and the
                    // bottom margin from resources, replacing any 0x0 params left on a recycled
                    // holder.
                    if (!cardModel.IsVisible)
                    {
                        holder.ItemView.Visibility = ViewStates.Gone;
                        holder.ItemView.LayoutParameters = new RecyclerView.LayoutParams(0, 0);
                        return;
                    }
                    else
                    {
                        holder.ItemView.Visibility = ViewStates.Visible;
                        RecyclerView.LayoutParams p = new RecyclerView.LayoutParams(RecyclerView.LayoutParams.MatchParent, RecyclerView.LayoutParams.WrapContent);
                        int bottomMargin = (int)ResourcesHelper.GetDimension(Android.App.Application.Context, Resource.Dimension.home_main_menu_margin_bottom);
                        p.BottomMargin = bottomMargin;
                        holder.ItemView.LayoutParameters = p;
                    }
                }

            }
        }
    }
}
