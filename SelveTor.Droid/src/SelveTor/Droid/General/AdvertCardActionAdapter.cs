/*
 * Attaches a click action to each advert card so the UI can run it later. Journey cards of a known
 * journey type get a lambda that starts that journey's activity through TransitionHelper, using
 * the activity passed to the constructor. Other cards get a lambda that opens their link. The
 * cards are changed in place, and the same list is returned so callers can pass the result
 * straight on.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.Adverts;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.JourneyMyHistory;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.JourneySendAnItem;
using SelveTor.Droid.JourneyServicesNearYou;
using SelveTor.Droid.JourneyTrackAnItem;

namespace SelveTor.Droid.General
{
    public class AdvertCardActionAdapter
    {
        /// <summary>
        /// Every action lambda captures this activity, and it is used when a card is tapped, not
        /// when Adapt runs.
        /// </summary>
        private readonly Activity context;

        public AdvertCardActionAdapter(Activity context)
        {
            this.context = context;
        }

        /// <summary>
        /// A null list throws at the foreach. Journey cards whose type has no case keep whatever
        /// Action they already had, as do non-journey cards with a null or empty link.
        /// </summary>
        public List<AdvertCard> Adapt(List<AdvertCard> cards)
        {
            foreach (var card in cards)
            {
                if (card.AdvertType == AdvertType.Journey)
                {
                    switch (card.JourneyType)
                    {
                        case JourneyType.ConsumerCollections:
                            card.Action = () => TransitionHelper.StartActivity<ConsumerCollectionsActivity>(context);
                            break;

                        case JourneyType.ServicesNearYou:
                            card.Action = () => TransitionHelper.StartActivity<ServicesNearYouActivity>(context);
                            break;

                        case JourneyType.SendAnItem:
                            card.Action = () => TransitionHelper.StartActivity<SendAnItemActivity>(context);
                            break;

                        case JourneyType.TrackAnItem:
                            card.Action = () => TransitionHelper.StartActivity<TrackAnItemActivity>(context);
                            break;

                        case JourneyType.RedeliverANewDate:
                            card.Action = () => TransitionHelper.StartActivity<RedeliveryActivity>(context);
                            break;

                        case JourneyType.ProofOfPostage:
                            card.Action = () => TransitionHelper.StartActivity<ProofOfPostingActivity>(context);
                            break;

                        default:
                            break;
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(card.Link))
                    {
                        // The lambda captures this iteration's card, so Link is read when the
                        // action runs; changing Link later changes the URL that is opened.
                        card.Action = () => LinkHelper.OpenUrl(context, card.Link);
                    }

                }
            }

            return cards;
        }
    }
}
