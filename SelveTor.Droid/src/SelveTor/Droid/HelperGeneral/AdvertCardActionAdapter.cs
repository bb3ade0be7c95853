/*
 * Attaches a tap action to each advert card and returns the same list, changed in place.
 * Internal-journey cards get an action that InternalJourneyLink builds for the footer view type
 * given at construction. Other cards that have a link get an action that opens the link and logs a
 * carousel click.
 */
using Android.App;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Adverts;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.HelperGeneral;
using System.Collections.Generic;

namespace SelveTor.Droid.HelperGeneral
{
    public class AdvertCardActionAdapter
    {
        #region Variables
        private readonly Activity context;
        private readonly FooterViewType viewType;
        #endregion Variables

        #region Properties
        #endregion Properties

        #region Constructor
        public AdvertCardActionAdapter(Activity context, FooterViewType thisViewType)
        {
            this.context = context;
            viewType = thisViewType;
        }
        #endregion Constructor

        #region Method Section
        public List<AdvertCard> Adapt(List<AdvertCard> cards)
        {
            foreach (var card in cards)
            {
                // A card that is neither an internal journey nor has a link keeps whatever Action
                // it already had.
                if (card.AdvertType == AdvertType.InternalJourney)
                {
                    card.Action = InternalJourneyLink.CreateInternalJourneyAction(context, viewType, card.JourneyType);
                }
                else if (!string.IsNullOrEmpty(card.Link))
                {
                    // The closure reads card.Link and card.Description when the card is tapped,
                    // not when it is adapted.
                    card.Action = () =>
                    {
                        LinkHelper.OpenUrl(context, card.Link);
                        // Carriage returns become spaces and line feeds are dropped, so
                        // "Hello\r\nWorld" is logged as "Hello World".
                        TorvarelHelper.TrackEvent(context.Application, TorvarelViewType.Home.CarouselClickEvent(card.Description.Replace("\r", " ").Replace("\n", string.Empty), card.Link)); ;
                    };
                }
            }
            return cards;
        }
        #endregion
    }
}
