using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.ServicesNearYou;
using Xunit;
using static Library.SelveTor.Portable.Enums.ServicesNearYouFilterConditionalType;

namespace SelveTor.Tests.Portable
{
    /// <summary>
    /// Which further filters are shown for the types selected so far.
    /// </summary>
    public class ServicesNearYouFilterRuleTests
    {
        /// <summary>
        /// The selection keeps the order given, so rules can be tested against reordered and
        /// repeated types.
        /// </summary>
        private static List<ServicesNearYouFilterStateModel> Selected(params ServicesNearYouFilterConditionalType[] types) =>
            types.Select(t => new ServicesNearYouFilterStateModel { ConditionalType = t }).ToList();

        /// <summary>
        /// The full list, in the order shown, returned when no narrower item rule matches.
        /// </summary>
        private static readonly ServicesNearYouFilterConditionalType[] ItemDeliveryAndLocationTypes =
        {
            Letter, LargeLetter, SmallParcel, MediumParcel, LargeParcel,
            Standard, Tracked, International, SpecialDelivery, Return,
            PostOffice, ValrifenDepot, ParcelPostboxOrLocker, CustomerServicePoint, Postbox, DigitalPostbox, RMShop
        };

        [Fact]
        public void ItemRuleMatchesTheSetInAnyOrderButNotWithDuplicates()
        {
            var reordered = ServicesNearYouFilterRule.MatchYourItemRule(Selected(MediumParcel, SmallParcel)).ShowFilters;
            // A repeated type matches no rule for a single parcel and falls back to the full list.
            var duplicated = ServicesNearYouFilterRule.MatchYourItemRule(Selected(SmallParcel, SmallParcel)).ShowFilters;

            Assert.Equal(ItemDeliveryAndLocationTypes, ServicesNearYouFilterRule.MatchYourItemRule(Selected()).ShowFilters);

            Assert.DoesNotContain(Postbox, reordered);
            Assert.Contains(ParcelPostboxOrLocker, reordered);
            Assert.Equal(ItemDeliveryAndLocationTypes, duplicated);
        }

        [Fact]
        public void ItemAndDeliveryRuleIsNullUnlessTheWholeSelectionIsListed()
        {
            Assert.Null(ServicesNearYouFilterRule.MatchYourItemAndDeliveryRule(Selected()));
            // A selection no rule lists gives null, not the full list.
            Assert.Null(ServicesNearYouFilterRule.MatchYourItemAndDeliveryRule(Selected(Letter, Tracked)));

            var rule = ServicesNearYouFilterRule.MatchYourItemAndDeliveryRule(Selected(Return, Letter));

            Assert.NotNull(rule);
            Assert.DoesNotContain(CustomerServicePoint, rule.ShowFilters);
            Assert.Contains(PostOffice, rule.ShowFilters);
        }

        [Fact]
        public void LocationTypeChoosesCollectionOrOpeningTimeFilters()
        {
            var postboxes = Selected(DigitalPostbox, Postbox);

            // Postboxes get collection-time filters and customer service points get opening-time
            // filters. Post offices and shops get neither.
            Assert.Equal(new[] { Today, Within60Minutes, TodayAfter5pm, OnSaturdays }, ServicesNearYouFilterRule.MatchLocationTypeRule(postboxes).ShowFilters);
            Assert.Equal(new[] { OpenNow, Before9am, After6pm, Saturdays, Sundays }, ServicesNearYouFilterRule.MatchLocationTypeRule(Selected(CustomerServicePoint)).ShowFilters);
            Assert.Empty(ServicesNearYouFilterRule.MatchLocationTypeRule(Selected(PostOffice, RMShop)).ShowFilters);
        }

        [Fact]
        public void BuyPostageIsOfferedOnlyForShops()
        {
            Assert.Equal(new[] { BuyPostage }, ServicesNearYouFilterRule.MatchServiceTypeRule(Selected(RMShop)).ShowFilters);
            Assert.Empty(ServicesNearYouFilterRule.MatchServiceTypeRule(Selected(PostOffice)).ShowFilters);
        }
    }
}
