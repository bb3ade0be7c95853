/*
 * Holds the PennyBlack feature configuration that the app reads. Init replaces every option from a
 * settings object, using a new default option for any that are missing. It builds onboarding text
 * only for the active pages and indexes the two video lists into dictionaries, then raises
 * ConfigSettingsUpdated if the caller marks the call as an update. The query methods combine
 * option flags to decide what the journey shows. Subclasses provide the HTTP client and keychain
 * helper.
 */
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Utils.PennyBlack;
using Library.SelveTor.Portable.Utils.MonkeyCache;
using Library.SelveTor.Shared.Encryption;
using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Shared.PennyBlack
{
    public abstract class PennyBlackManagerBase
    {
        /// <summary>
        /// Raised at the end of Init only when isConfigSettingsUpdate is true, after all options
        /// and dictionaries have been replaced.
        /// </summary>
        public EventHandler ConfigSettingsUpdated;
        
        /// <summary>
        /// Defaults mean these properties are never null, so the IsActive checks below are safe to
        /// call even before Init runs.
        /// </summary>
        public PennyBlackConfigOption UpgradeToSundayDeliveryOption { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption AddVideoMessageOption { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption ScanYourStampBannerOption { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption SelectVideoMessageBannerOption { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption RmApp12_1AndLaterOnboardingPage1 { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption RmApp12_1AndLaterOnboardingPage2 { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption RmApp12_1AndLaterOnboardingPage3 { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption ArSpecialStampsJourney { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption BarcodedStampsJourney { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption CounterfeitStampsJourneyGuest { get; private set; } = new PennyBlackConfigOption();
        public PennyBlackConfigOption CounterfeitStampsJourneyLoggedIn { get; private set; } = new PennyBlackConfigOption();

        public string[] OnboardingPageTitles { get; private set; } = new string[0];
        public string[] OnboardingPageMessages { get; private set; } = new string[0];

        public Dictionary<string, ApiBarcodedStampVideo> BarcodedStampVideos { get; set; } = new Dictionary<string, ApiBarcodedStampVideo>();
        public Dictionary<string, ApiARStampVideo> ARStampVideos { get; set; } = new Dictionary<string, ApiARStampVideo>();

        /// <summary>
        /// Assumes pennyBlackSettings is non-null, because the first lines read it without a null
        /// check.
        /// </summary>
        public void Init(PennyBlackSettings pennyBlackSettings, bool isConfigSettingsUpdate)
        {
            UpgradeToSundayDeliveryOption = pennyBlackSettings.UpgradeToSundayDeliveryOption ?? new PennyBlackConfigOption();
            AddVideoMessageOption = pennyBlackSettings.AddVideoMessageOption ?? new PennyBlackConfigOption();
            ScanYourStampBannerOption = pennyBlackSettings.ScanYourStampBannerOption ?? new PennyBlackConfigOption();
            SelectVideoMessageBannerOption = pennyBlackSettings.SelectVideoMessageBannerOption ?? new PennyBlackConfigOption();
            RmApp12_1AndLaterOnboardingPage1 = pennyBlackSettings.RmApp12_1AndLaterOnboardingPage1 ?? new PennyBlackConfigOption();
            RmApp12_1AndLaterOnboardingPage2 = pennyBlackSettings.RmApp12_1AndLaterOnboardingPage2 ?? new PennyBlackConfigOption();
            RmApp12_1AndLaterOnboardingPage3 = pennyBlackSettings.RmApp12_1AndLaterOnboardingPage3 ?? new PennyBlackConfigOption();
            ArSpecialStampsJourney = pennyBlackSettings.ArSpecialStampsJourney ?? new PennyBlackConfigOption();
            BarcodedStampsJourney = pennyBlackSettings.BarcodedStampsJourney ?? new PennyBlackConfigOption();
            CounterfeitStampsJourneyGuest = pennyBlackSettings.CounterfeitStampsJourneyGuest ?? new PennyBlackConfigOption();
            CounterfeitStampsJourneyLoggedIn = pennyBlackSettings.CounterfeitStampsJourneyLoggedIn ?? new PennyBlackConfigOption();

            // Inactive pages are filtered out, so titles and messages stay aligned by index. For
            // example, with pages 1 and 3 active, both arrays have length 2: [scan, drop-off].
            OnboardingPageTitles = new[]
            {
                RmApp12_1AndLaterOnboardingPage1.IsActive ? StringResource.start_by_scanning_your_ : null,
                RmApp12_1AndLaterOnboardingPage2.IsActive ? StringResource.add_a_video_to_your_ : null,
                RmApp12_1AndLaterOnboardingPage3.IsActive ? StringResource.drop_off_your_letter_at_a_postbox : null
            }.Where(x => x != null).ToArray();
            
            OnboardingPageMessages = new[]
            {
                RmApp12_1AndLaterOnboardingPage1.IsActive ? StringResource.were_trialing_our_great : null,
                RmApp12_1AndLaterOnboardingPage2.IsActive ? StringResource.you_can_add_a_video_ : null,
                RmApp12_1AndLaterOnboardingPage3.IsActive ? StringResource.youre_all_set_stick_ : null
            }.Where(x => x != null).ToArray();

            // A missing or empty list produces an empty dictionary, so lookups never have to check
            // for null.
            if (pennyBlackSettings?.BarcodedStampVideos == null || !pennyBlackSettings.BarcodedStampVideos.Any())
            {
                BarcodedStampVideos = new Dictionary<string, ApiBarcodedStampVideo>();
            }
            else
            {
                try
                {
                    // Keys on VideoReferenceId. A repeated id makes ToDictionary throw an
                    // ArgumentException, which the catch below handles.
                    BarcodedStampVideos = pennyBlackSettings?.BarcodedStampVideos?.ToDictionary(x => x.VideoReferenceId, x => x);
                    // Passes the new dictionary to the thumbnail cache clearing, which runs only
                    // when the dictionary was built without error.
                    MonkeyCachePennyBlack.EmptyCacheForBarcodedStampVideoThumbnails(BarcodedStampVideos);
                }
                catch (Exception ex)
                {
                    // Logs the failure to analytics, with a specific message for the duplicate-key
                    // case, then falls back to an empty dictionary so Init can continue.
                    MsAppCentreAnalyticsHelper.TrackEvent(GetType(), ex is ArgumentException ? "'PennyBlackSettings.BarcodedStampVideos' contains duplicate 'VideoReferenceId'" : "Exception", ex);
                    BarcodedStampVideos = new Dictionary<string, ApiBarcodedStampVideo>();
                }
            }

            if (pennyBlackSettings?.ARStampVideos == null || !pennyBlackSettings.ARStampVideos.Any())
            {
                ARStampVideos = new Dictionary<string, ApiARStampVideo>();
            }
            else
            {
                try
                {
                    // AR videos are keyed by ImageLookupId, so a duplicate lookup id sends control
                    // to the catch.
                    ARStampVideos = pennyBlackSettings?.ARStampVideos?.ToDictionary(x => x.ImageLookupId, x => x);
                }
                catch (Exception ex)
                {
                    MsAppCentreAnalyticsHelper.TrackEvent(GetType(), ex is ArgumentException ? "'PennyBlackSettings.ARStampVideos' contains duplicate 'VideoReferenceId'" : "Exception", ex);
                    ARStampVideos = new Dictionary<string, ApiARStampVideo>();
                }
            }

            if (isConfigSettingsUpdate)
            {
                ConfigSettingsUpdated?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// True when the Sunday-delivery button cannot appear, because the stamp is not a service
        /// stamp or the option is off, and the video option is also off. For example, a service
        /// stamp with Sunday delivery active returns false.
        /// </summary>
        public bool PennyBlackLandingPageWouldHaveNoButtons(PBBarcodeParser barcodeParser)
        {
            return (!PBBarcodeHelper.IsAnyServiceStamp(barcodeParser) || !UpgradeToSundayDeliveryOption.IsActive) && !AddVideoMessageOption.IsActive;
        }

        /// <summary>
        /// Unlike the landing-page check, this ignores the stamp type and looks only at whether
        /// both options are off.
        /// </summary>
        public bool HidePennyBlackJourney()
        {
            return !UpgradeToSundayDeliveryOption.IsActive && !AddVideoMessageOption.IsActive;
        }

        /// <summary>
        /// Mutates model.Medias in place and returns the same instance. A null model or null list
        /// is returned unchanged.
        /// </summary>
        public PennyBlackMediasModel MoveDefaultMediaToTopOfTheList(PennyBlackMediasModel model, string previouslySelectedVideoId)
        {
            if (model?.Medias != null)
            {
                Media defaultMedia = null;
                // A previously selected video takes priority, and the API default is used only
                // when that id is blank or not found.
                if (!string.IsNullOrWhiteSpace(previouslySelectedVideoId))
                {
                    // Find previously selected video (if already added to penny black video)
                    defaultMedia = model.Medias.FirstOrDefault(x => x.Id == previouslySelectedVideoId);
                }

                if (defaultMedia == null)
                {
                    // Find default video (api default)
                    defaultMedia = model.Medias.FirstOrDefault(x => x.IsDefault);
                }

                // Moves the chosen media to index 0 only if removal succeeds; the rest of the list
                // keeps its relative order.
                if (defaultMedia != null && model.Medias.Remove(defaultMedia))
                {
                    model.Medias.Insert(0, defaultMedia);
                }
            }
            return model;
        }

        /// <summary>
        /// Each platform subclass supplies the HTTP client and keychain helper it uses.
        /// </summary>
        public abstract System.Net.Http.HttpClient GetHttpClient();

        public abstract KeyChainHelper GetKeyChainHelper();
    }
}
