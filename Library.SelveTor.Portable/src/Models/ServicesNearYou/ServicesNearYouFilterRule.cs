/*
 * Maps the current selection in one filter group to a rule that says which further filter types to
 * offer. Each rule pairs an exact set of selected conditional types with a list of types to show.
 * Static tables hold the rules for each group (item, delivery, item-and-delivery, location,
 * service), built from shared type lists assembled when the type is initialized. Each Match method
 * sorts the selected types and each rule's types, then returns the first rule whose sequences are
 * equal, so selection order never matters but an extra or duplicated type prevents a match. When
 * nothing is selected or nothing matches, the item and delivery groups fall back to a rule showing
 * every item, delivery and location type. The location and service groups fall back to a rule
 * showing nothing, and the combined group returns null.
 */
using Library.SelveTor.Portable.Enums;
using static Library.SelveTor.Portable.Enums.ServicesNearYouFilterConditionalType;
namespace Library.SelveTor.Portable.Models.ServicesNearYou
{
    public class ServicesNearYouFilterRule
    {
        /// <summary>
        /// The five item sizes. With the delivery and location lists below they make up AllTypes;
        /// service, collection-time and opening-time types are kept out of it.
        /// </summary>
        private static readonly List<ServicesNearYouFilterConditionalType> YourItemTypes = [Letter, LargeLetter, SmallParcel, MediumParcel, LargeParcel];
        //  @formatter:wrap_array_initializer_style true

        private static readonly List<ServicesNearYouFilterConditionalType> DeliveryTypes =
        [
            Standard, Tracked, International, SpecialDelivery,
            Return
        ];
        //  @formatter:wrap_array_initializer_style normal

        //  @formatter:wrap_array_initializer_style true
        private static readonly List<ServicesNearYouFilterConditionalType> LocationTypes =
        [
            PostOffice, ValrifenDepot, ParcelPostboxOrLocker, CustomerServicePoint,
            Postbox, DigitalPostbox, RMShop
        ];
        //  @formatter:wrap_array_initializer_style normal

        private static readonly List<ServicesNearYouFilterConditionalType> ServiceTypes =
        [
            BuyPostage
        ];

        //  @formatter:wrap_array_initializer_style true
        private static readonly List<ServicesNearYouFilterConditionalType> AllCollectionTimes =
        [
            Today, Within60Minutes, TodayAfter5pm, OnSaturdays
        ];

        /// <summary>
        /// Opening-time choices for the post office, shop, customer service point and depot rules.
        /// The collection times above serve the three postbox-like location rules.
        /// </summary>
        private static readonly List<ServicesNearYouFilterConditionalType> AllOpeningTimes =
        [
            OpenNow, Before9am, After6pm, Saturdays, Sundays
        ];

        /// <summary>
        /// 5 item, 5 delivery and 7 location types give 17 entries. Static initializers run in
        /// textual order, so this must stay below the three lists it concatenates; placed above
        /// them it would read null and the type initializer would fail.
        /// </summary>
        private static readonly List<ServicesNearYouFilterConditionalType> AllTypes =
            YourItemTypes
                .Concat(DeliveryTypes)
                .Concat(LocationTypes)
                .ToList();
        //  @formatter:wrap_array_initializer_style normal

        private static readonly List<ServicesNearYouFilterConditionalType> AllTypesExceptValrifenDepot =
            AllTypes.Except(new[] { ValrifenDepot }).ToList();

        /// <summary>
        /// Leaves 16 entries. Several rules below hold this same list instance.
        /// </summary>
        private static readonly List<ServicesNearYouFilterConditionalType> AllTypesExceptPostbox =
            AllTypes.Except(new[] { Postbox }).ToList();

        /// <summary>
        /// Removes the three postbox and locker types, leaving 14 entries.
        /// </summary>
        private static readonly List<ServicesNearYouFilterConditionalType> AllExceptPostboxAndLocker =
            AllTypes.Except(new[] { Postbox, DigitalPostbox, ParcelPostboxOrLocker }).ToList();

        /// <summary>
        /// The exact set of selected conditional types this rule applies to. It is compared after
        /// sorting, so its order in the initializers is irrelevant. It is empty only in the
        /// fallback rules, which the Match methods return directly rather than by comparison.
        /// </summary>
        public List<ServicesNearYouFilterConditionalType> MatchSelectedFilters { get; }

        /// <summary>
        /// The conditional types the rule hands back. For the item and delivery groups this is an
        /// allowed subset of AllTypes, for the location group a time list, and for the service
        /// group BuyPostage.
        /// </summary>
        public List<ServicesNearYouFilterConditionalType> ShowFilters { get; }

        /// <summary>
        /// Returned when no item is selected or the selection matches no item rule, so all 17 item,
        /// delivery and location types stay available.
        /// </summary>
        private static readonly ServicesNearYouFilterRule DefaultYourItemRule = new([], AllTypes);

        private static readonly ServicesNearYouFilterRule DefaultDeliveryRule = new([], AllTypes);

        /// <summary>
        /// The location and service fallbacks show nothing, unlike the item and delivery fallbacks
        /// above.
        /// </summary>
        private static readonly ServicesNearYouFilterRule DefaultLocationTypeRule = new([], []);

        private static readonly ServicesNearYouFilterRule DefaultServiceTypeRule = new([], []);

        /// <summary>
        /// Ten item-size combinations. A selection such as Letter plus SmallParcel is not listed,
        /// so it falls back to DefaultYourItemRule and shows all 17 types.
        /// </summary>
        private static readonly List<ServicesNearYouFilterRule> YourItemRules =
        [
            new ServicesNearYouFilterRule([SmallParcel], AllTypesExceptPostbox),
            new ServicesNearYouFilterRule([MediumParcel], AllExceptPostboxAndLocker),
            new ServicesNearYouFilterRule([LargeParcel], AllExceptPostboxAndLocker),
            new ServicesNearYouFilterRule([LargeLetter], AllTypesExceptValrifenDepot),
            new ServicesNearYouFilterRule([Letter], AllTypes.Except(new[] { Tracked, ValrifenDepot }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel], AllTypesExceptPostbox),
            new ServicesNearYouFilterRule([SmallParcel, LargeParcel], AllTypesExceptPostbox),
            new ServicesNearYouFilterRule([MediumParcel, LargeParcel], AllTypes.Except(new[] { Postbox, DigitalPostbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([Letter, LargeLetter], AllTypesExceptValrifenDepot),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, LargeParcel], AllTypesExceptPostbox)
        ];

        /// <summary>
        /// Selecting Return and SpecialDelivery in either order sorts to the same sequence as the
        /// last rule and yields the 14-type list. Selecting Tracked alone yields AllTypes minus
        /// Letter, which is 16 types. Standard plus Tracked is not listed and gets the all-types
        /// fallback.
        /// </summary>
        private static readonly List<ServicesNearYouFilterRule> DeliveryRules =
        [
            new ServicesNearYouFilterRule([Standard], AllTypesExceptValrifenDepot),
            new ServicesNearYouFilterRule([Tracked], AllTypes.Except(new[] { Letter }).ToList()),
            new ServicesNearYouFilterRule([SpecialDelivery], AllTypes.Except(new[] { Postbox, DigitalPostbox, ParcelPostboxOrLocker, RMShop, ValrifenDepot }).ToList()),
            new ServicesNearYouFilterRule([Return], AllExceptPostboxAndLocker),
            new ServicesNearYouFilterRule([Standard, SpecialDelivery], AllTypesExceptValrifenDepot),
            new ServicesNearYouFilterRule([SpecialDelivery, Return], AllExceptPostboxAndLocker)
        ];

        /// <summary>
        /// Rules for selections that mix item sizes and delivery types; a selection must contain
        /// every listed type and nothing else. Apart from the first rule, each show list drops
        /// Postbox. Those whose parcel sizes include MediumParcel or LargeParcel but not
        /// SmallParcel also drop ParcelPostboxOrLocker.
        /// </summary>
        private static readonly List<ServicesNearYouFilterRule> YourItemAndDeliveryRules =
        [
            new ServicesNearYouFilterRule([Letter, Return], AllTypes.Except(new[] { Postbox, DigitalPostbox, ParcelPostboxOrLocker, CustomerServicePoint, ValrifenDepot }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([MediumParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([LargeParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, LargeParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([MediumParcel, LargeParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, LargeParcel, Letter, Tracked, SpecialDelivery], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([MediumParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([LargeParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, LargeParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([MediumParcel, LargeParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, LargeParcel, Letter, Tracked, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([MediumParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([LargeParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, LargeParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox }).ToList()),
            new ServicesNearYouFilterRule([MediumParcel, LargeParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox, ParcelPostboxOrLocker }).ToList()),
            new ServicesNearYouFilterRule([SmallParcel, MediumParcel, LargeParcel, Letter, Tracked, SpecialDelivery, Return], AllTypes.Except(new[] { Postbox }).ToList())
        ];

        /// <summary>
        /// A single selected location type picks which time filters to show: collection times for
        /// the three postbox-like types, opening times for the rest. Multi-type selections match
        /// nothing here and get the empty fallback, apart from the Postbox case handled in
        /// MatchLocationTypeRule.
        /// </summary>
        private static readonly List<ServicesNearYouFilterRule> LocationTypeRules =
        [
            // ParcelPostboxOrLocker - Show Filters: All Collection Times
            new ServicesNearYouFilterRule([ParcelPostboxOrLocker], AllCollectionTimes),
            // Postbox - Show Filters: All Collection Times
            new ServicesNearYouFilterRule([Postbox], AllCollectionTimes),
            // DigitalPostbox - Show Filters: All Collection Times
            new ServicesNearYouFilterRule([DigitalPostbox], AllCollectionTimes),
            // PostOffice - Show Filters: All Opening Times
            new ServicesNearYouFilterRule([PostOffice], AllOpeningTimes),
            // RMShop - Show Filters: All Opening Times
            new ServicesNearYouFilterRule([RMShop], AllOpeningTimes),
            // CustomerServicePoint - - Show Filters: All Opening Times
            new ServicesNearYouFilterRule([CustomerServicePoint], AllOpeningTimes),
            // ValrifenDepot - - Show Filters: All Opening Times
            new ServicesNearYouFilterRule([ValrifenDepot], AllOpeningTimes)
        ];


        /// <summary>
        /// Only a lone RMShop selection in the service group yields a filter, BuyPostage.
        /// </summary>
        private static readonly List<ServicesNearYouFilterRule> ServiceTypeRules =
        [
            new ServicesNearYouFilterRule([RMShop], ServiceTypes)
        ];

        /// <summary>
        /// Stores both lists by reference without copying. Rules built from a shared list such as
        /// AllTypesExceptPostbox therefore all see any change made to it through ShowFilters.
        /// </summary>
        public ServicesNearYouFilterRule(List<ServicesNearYouFilterConditionalType> matchSelectedFilters, List<ServicesNearYouFilterConditionalType> showFilters)
        {
            MatchSelectedFilters = matchSelectedFilters;
            ShowFilters = showFilters;
        }

        /// <summary>
        /// An empty selection returns the fallback before any sorting is done.
        /// </summary>
        public static ServicesNearYouFilterRule MatchYourItemRule(List<ServicesNearYouFilterStateModel> selectedFilters)
        {
            if (selectedFilters.Count == 0)
                return DefaultYourItemRule;

            // Projects each selected state to its ConditionalType, sorts both sides by enum value
            // and compares them element by element. The selection is re-sorted for every rule
            // tried, and the first equal rule in table order wins. A duplicated selection never
            // equals a rule, because no rule repeats a type.
            return YourItemRules.FirstOrDefault(x => x.MatchSelectedFilters.OrderBy(y => y).SequenceEqual(selectedFilters.Select(y => y.ConditionalType).OrderBy(y => y)))
                ?? DefaultYourItemRule;
        }

        /// <summary>
        /// Same matching as MatchYourItemRule, run against the delivery table with the all-types
        /// fallback.
        /// </summary>
        public static ServicesNearYouFilterRule MatchDeliveryRule(List<ServicesNearYouFilterStateModel> selectedFilters)
        {
            if (selectedFilters.Count == 0)
                return DefaultDeliveryRule;

            return DeliveryRules.FirstOrDefault(x => x.MatchSelectedFilters.OrderBy(y => y).SequenceEqual(selectedFilters.Select(y => y.ConditionalType).OrderBy(y => y)))
                ?? DefaultDeliveryRule;
        }

        /// <summary>
        /// Unlike the other matchers, this returns null both for an empty selection and when no
        /// rule matches, so callers must handle null.
        /// </summary>
        public static ServicesNearYouFilterRule? MatchYourItemAndDeliveryRule(List<ServicesNearYouFilterStateModel> selectedFilters)
        {
            if (selectedFilters.Count == 0)
                return null;

            return YourItemAndDeliveryRules.FirstOrDefault(x => x.MatchSelectedFilters.OrderBy(y => y).SequenceEqual(selectedFilters.Select(y => y.ConditionalType).OrderBy(y => y)));
        }

        public static ServicesNearYouFilterRule MatchLocationTypeRule(List<ServicesNearYouFilterStateModel> selectedFilters)
        {
            // When exactly two locations are chosen and one is Postbox, any DigitalPostbox entry
            // is removed from the caller's own list, not a copy. Postbox plus DigitalPostbox
            // becomes Postbox alone and matches the collection-times rule. Postbox plus PostOffice
            // keeps both entries and falls back to showing nothing.
            if (selectedFilters.Exists(x => x.ConditionalType == Postbox) && selectedFilters.Count == 2)
            {
                selectedFilters.RemoveAll(x => x.ConditionalType == DigitalPostbox);
            }

            // Checked after the removal. The Postbox entry always remains, so the removal never
            // empties the list.
            if (selectedFilters.Count == 0)
                return DefaultLocationTypeRule;

            return LocationTypeRules.FirstOrDefault(x => x.MatchSelectedFilters.OrderBy(y => y).SequenceEqual(selectedFilters.Select(y => y.ConditionalType).OrderBy(y => y)))
                ?? DefaultLocationTypeRule;
        }
        /// <summary>
        /// Matches against the one-rule service table; any selection other than exactly RMShop gets
        /// the empty fallback.
        /// </summary>
        public static ServicesNearYouFilterRule MatchServiceTypeRule(List<ServicesNearYouFilterStateModel> selectedFilters)
        {
            if (selectedFilters.Count == 0)
                return DefaultServiceTypeRule;

            return ServiceTypeRules.FirstOrDefault(x => x.MatchSelectedFilters.OrderBy(y => y).SequenceEqual(selectedFilters.Select(y => y.ConditionalType).OrderBy(y => y)))
                ?? DefaultServiceTypeRule;
        }
    }
}
