/*
 * Resolves a localized button label to a home card type through a fixed lookup table, with a
 * fallback card type for anything it does not recognize.
 */
using Library.SelveTor.Portable.SharedResources;
using System.Collections.Generic;

namespace SelveTor.Droid.Enums
{
    /// <summary>
    /// Use a mapping class to translate the Xamarin views attributes named @string/txt_home_btn_* to 
    /// strongly typed enum instead of string literals
    /// </summary>
    public static class HomeCardTypeResourceMap
    {
        /// <summary>
        /// Keys are the resolved StringResource texts, compared exactly and case-sensitively. If
        /// two of these resources ever resolve to the same text, the collection initializer throws
        /// when the class is first used.
        /// </summary>
        private readonly static Dictionary<string, HomeVerticalCardType> _cardTypeStringMapping =
            new Dictionary<string, HomeVerticalCardType>()
            {
                {StringResource.track , HomeVerticalCardType.Track },
                {StringResource.send , HomeVerticalCardType.Send },
                {StringResource.missed_your_delivery , HomeVerticalCardType.Redelivery}, 
                {StringResource.get_proof_of_ , HomeVerticalCardType.ProofOfPosting},
                {StringResource.view_delivery_preferences_title , HomeVerticalCardType.ViewDeliveryPreference},
                {StringResource.set_delivery_preferences_title , HomeVerticalCardType.SetDeliveryPreference},
            };

        /// <summary>
        /// Null, empty or whitespace input skips the lookup. For example, "" gives DefaultCard, a
        /// text equal to StringResource.send gives Send, and any unmatched text also gives
        /// DefaultCard.
        /// </summary>
        public static HomeVerticalCardType GetEnumFromString(string resource) =>
        string.IsNullOrWhiteSpace(resource) == false && _cardTypeStringMapping.TryGetValue(resource, out var val)
                ? val
                : HomeVerticalCardType.DefaultCard;
    }
}
