using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The "pennyBlack" section of the app config. Nothing has a default, so every option and
    /// list missing from the JSON stays null.
    /// </summary>
    public class PennyBlackSettings
    {
        /// <summary>
        /// The JSON key, not the property name, must match the config. The properties can be
        /// renamed, but the strings cannot.
        /// </summary>
        [JsonProperty(PropertyName = "upgradeToSundayDeliveryOption")]
        public PennyBlackConfigOption UpgradeToSundayDeliveryOption { get; set; }

        [JsonProperty(PropertyName = "addVideoMessageOption")]
        public PennyBlackConfigOption AddVideoMessageOption { get; set; }

        [JsonProperty(PropertyName = "scanYourStampBannerOption")]
        public PennyBlackConfigOption ScanYourStampBannerOption { get; set; }

        [JsonProperty(PropertyName = "selectVideoMessageBannerOption")]
        public PennyBlackConfigOption SelectVideoMessageBannerOption { get; set; }

        /// <summary>
        /// The onboarding pages are three separate keys, not a list, so another page needs its own
        /// property.
        /// </summary>
        [JsonProperty(PropertyName = "rmApp12_1AndLaterOnboardingPage1")]
        public PennyBlackConfigOption RmApp12_1AndLaterOnboardingPage1 { get; set; }

        [JsonProperty(PropertyName = "rmApp12_1AndLaterOnboardingPage2")]
        public PennyBlackConfigOption RmApp12_1AndLaterOnboardingPage2 { get; set; }

        [JsonProperty(PropertyName = "rmApp12_1AndLaterOnboardingPage3")]
        public PennyBlackConfigOption RmApp12_1AndLaterOnboardingPage3 { get; set; }

        [JsonProperty(PropertyName = "arSpecialStampsJourney")]
        public PennyBlackConfigOption ArSpecialStampsJourney { get; set; }

        [JsonProperty(PropertyName = "barcodedStampsJourney")]
        public PennyBlackConfigOption BarcodedStampsJourney { get; set; }

        /// <summary>
        /// Guest and signed-in journeys are separate keys. Either may be missing, and a missing one
        /// stays null.
        /// </summary>
        [JsonProperty(PropertyName = "counterfeitStampsJourneyGuest")]
        public PennyBlackConfigOption CounterfeitStampsJourneyGuest { get; set; }

        [JsonProperty(PropertyName = "counterfeitStampsJourneyLoggedIn")]
        public PennyBlackConfigOption CounterfeitStampsJourneyLoggedIn { get; set; }

        [JsonProperty(PropertyName = "barcodedStampVideos")]
        public List<ApiBarcodedStampVideo> BarcodedStampVideos { get; set; }

        /// <summary>
        /// The JSON key is "arStampVideos", while the property is spelled ARStampVideos.
        /// </summary>
        [JsonProperty(PropertyName = "arStampVideos")]
        public List<ApiARStampVideo> ARStampVideos { get; set; }
    }
}
