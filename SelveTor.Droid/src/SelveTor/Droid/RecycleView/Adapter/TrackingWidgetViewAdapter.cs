/*
 * Feeds horizontally laid-out tracking widget cards to a RecyclerView. It keeps two parallel
 * lists, display cards and their mail pieces, and reads both at the same position when binding:
 * card text fills the labels and the mail piece supplies the sender logo. Update replaces both
 * lists and redraws. Clicks come back from each view holder as a position, and the adapter runs
 * that card's Action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using SelveTor.Droid.Activities;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;
using Card = SelveTor.Droid.RecycleView.Adapter.Card;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class TrackingWidgetCard : Card
    {
        public string Title { get; set; }
        public string Status { get; set; }
        public string Link { get; set; }
    }

    public class TrackingWidgetViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// _cards and _mailPieces are parallel: the entry at index i in each describes the same
        /// item. _mailPieces is only set by Update, so Update must run before any item is bound.
        /// </summary>
        private List<TrackingWidgetCard> _cards;
        private List<MailPieces> _mailPieces;
        private readonly Android.App.Activity _activity;

        /// <summary>
        /// The item count comes from _cards alone, so _mailPieces needs at least as many entries as
        /// _cards.
        /// </summary>
        public override int ItemCount => _cards.Count();

        public TrackingWidgetViewAdapter(List<TrackingWidgetCard> cards, Android.App.Activity activity)
        {
            _cards = cards;
            _activity = activity;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.tracking_widget_card_layout, parent, false);
            // The holder reports clicks as an adapter position, and OnWidgetClicked maps that
            // position back to a card.
            var vh = new TrackingWidgetViewHolder(view, OnWidgetClicked);
            // The container is set as the shadow frame's viewBelow, the same pairing
            // TrackingWidgetView makes for its single card.
            vh.InnerShadow.viewBelow = vh.CardContainer;
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is TrackingWidgetViewHolder viewHolder)
            {
                var cardItem = _cards.ElementAt(position);
                var mailPiece = _mailPieces.ElementAt(position);

                viewHolder.Title.Text = cardItem.Title;
                viewHolder.IconNoTracking.Visibility = ViewStates.Gone;
                // The subtitle shows the card's Description, styled bold. Its visibility is then
                // decided from the text the helper actually set, not from the source string.
                FontHelper.SetStyle(Android.App.Application.Context, viewHolder.Subtitle, cardItem.Description, FontSizeType.Pt16,
                    FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
                viewHolder.Subtitle.Visibility = string.IsNullOrWhiteSpace(viewHolder.Subtitle.Text)
                    ? ViewStates.Gone
                    : ViewStates.Visible;
                FontHelper.SetStyle(Android.App.Application.Context, viewHolder.Status, cardItem.Status, FontSizeType.Pt16,
                    FontFaceType.Book, ColorHelper.BlackHex2A2A2D);
                viewHolder.Status.Visibility = string.IsNullOrWhiteSpace(viewHolder.Status.Text)
                    ? ViewStates.Gone
                    : ViewStates.Visible;

                // Sender logos are only loaded when the host is HomeMainMenuActivity; under any
                // other activity the icon keeps whatever it last showed.
                if (_activity is HomeMainMenuActivity act)
                    act.GetSenderLogo(mailPiece, viewHolder.Icon);

                viewHolder.CardContainer.ClipToOutline = true;
                
                // A 16 dp left margin is converted to pixels for this screen. It is only applied
                // when the card sits in a LinearLayout. Assigning the params back makes the view
                // pick up the change.
                if (viewHolder.Card.LayoutParameters is LinearLayout.LayoutParams lp)
                {
                    lp.SetMargins(ConvertionHelper.DensityToPixels(_activity, 16f), 0, 0, 0);
                    viewHolder.Card.LayoutParameters = lp;
                }
            }
        }

        /// <summary>
        /// A card with no Action, or a null card list, makes the click do nothing.
        /// </summary>
        private void OnWidgetClicked(int position)
        {
            _cards?.ElementAt(position).Action?.Invoke();
        }

        /// <summary>
        /// Both lists are replaced together and every item is rebound, so the caller must pass
        /// lists of matching length and order.
        /// </summary>
        public void Update(List<TrackingWidgetCard> cards, List<MailPieces> mailPieces)
        {
            _cards = cards;
            _mailPieces = mailPieces;
            NotifyDataSetChanged();
        }
    }
}
