using System.Collections.Generic;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.Adverts;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// The home's carousel of the config's adverts: each card shows its text over its image (a
    /// local drawable or the downloaded one) and a tap runs the card's Action, which
    /// AdvertCardActionAdapter set.
    /// </summary>
    public class AdvertCarouselAdapter : RecyclerView.Adapter
    {
        private readonly List<AdvertCard> cards;

        public AdvertCarouselAdapter(List<AdvertCard> cards)
        {
            this.cards = cards;
        }

        public override int ItemCount => cards.Count;

        /// <summary>
        /// Shows the adverts of the app config, as cached, in the home's looping carousel; a tap
        /// opens the card's journey or link.
        /// </summary>
        public static void Show(Activity activity, RecyclerView carousel)
        {
            var adverts = new AdvertCardActionAdapter(activity, FooterViewType.Home).Adapt(AdvertCardManager.Instance.GetAdverts());
            carousel.SetLayoutManager(new LinearLayoutManager(activity, LinearLayoutManager.Horizontal, false));
            carousel.AddOnScrollListener(new CarouselOnScrollListener(adverts));
            carousel.SetAdapter(new AdvertCarouselAdapter(adverts));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_card_carousel, parent, false);
            return new MainMenuActivityCardLayoutOne(itemView, position => cards[position].Action?.Invoke());
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is not MainMenuActivityCardLayoutOne cardHolder)
            {
                return;
            }

            var card = cards[position];
            cardHolder.Title.Text = card.Description;
            cardHolder.ExternalLinkIcon.Visibility = card.AdvertType == AdvertType.Link ? ViewStates.Visible : ViewStates.Gone;

            if (card.Image.IsLocalResource)
            {
                var resourceId = holder.ItemView.Context.Resources.GetIdentifier(card.Image.Name, "drawable", holder.ItemView.Context.PackageName);
                if (resourceId != 0)
                {
                    cardHolder.IvTop.SetImageResource(resourceId);
                }
            }
            else if (card.Image.Content != null)
            {
                cardHolder.IvTop.SetImageBitmap(ConvertionHelper.ConvertByteArrayToBitmap(card.Image.Content));
            }
        }
    }
}
