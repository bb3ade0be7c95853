/*
 * Describes each app screen as an object and turns it into the flat key/value data used for a
 * Torvarel view event. TorvarelViewType is an abstract base where each screen supplies its
 * application name, step and template. The breadcrumb, page name, menu tree and back-button event
 * default to factory calls on TorvarelBreadCrumbType, TorvarelPageType, TorvarelTreeType and
 * TorvarelEventType, each given the view itself. One shared instance of every screen type sits in
 * a public static field, so callers pick a view by field and read its data. GetViewData gathers
 * those properties and four fixed constants into one dictionary, and GetPageErrorMessage builds
 * two extra entries for a view shown with an error.
 */
namespace Library.SelveTor.Portable.Torvarel
{
    using Library.SelveTor.Portable.Torvarel.Extensions;
    using Library.SelveTor.Portable.Torvarel.ViewTypes;
    using Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount;
    using Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences;
    using Library.SelveTor.Portable.Torvarel.ViewTypes.Redelivery;
    using Library.SelveTor.Portable.Torvarel.ViewTypes.ResetPassword;
    using Library.SelveTor.Portable.Torvarel.ViewTypes.SendAnItem;
    using Library.SelveTor.Portable.Torvarel.ViewTypes.ServicesNearYou;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a Torvarel View event information.  This is an extensible type and new view types should usually be added here.
    /// The only exception is if you are defining the view event data elsewhere in an extension methods class or building out a custom
    /// view type where figuring out the correct view path elements to use is too complex for a static command type like the ones provided here.
    /// </summary>
    public abstract class TorvarelViewType
    {
        /// <summary>
        /// Fixed language tag written under the pageLanguage key of every view's data. Because it
        /// is private and const, subclasses cannot change it, and only GetViewData reads it. A
        /// per-view language would need a new virtual property rather than an override.
        /// </summary>
        private const string pageLanguage = "en-gb";

        /// <summary>
        /// Singleton prefix for all view event names.
        /// </summary>
        public const string PagePrefix = "RM_App";

        /// <summary>
        /// Persona, page type and visitor segment are fixed for every view in the same way as the
        /// language. GetViewData writes them unchanged under the keys pagePersona, pageType and
        /// visitorSegment, so no subclass can report a different value through these.
        /// </summary>
        private const string pagePersona = "Personal";
        private const string pageType = "MobileApp";
        private const string visitorSegment = "Personal";

        /// <summary>
        /// Shared instances, one per screen, created by the static field initializers in the order
        /// written here, all together when the type's static fields are first initialized. Each
        /// instance computes its data from its properties on every call, so one instance per screen
        /// is enough, and callers pass these fields rather than constructing views. If a
        /// constructor ever reads another of these fields during initialization, a field declared
        /// further down would still be null at that point. The onboarding fields number their steps
        /// 0 to 5 in both field and type names.
        /// </summary>
        public static TorvarelViewTypeOnboarding0SelveTor Onboarding_0_SelveTor = new TorvarelViewTypeOnboarding0SelveTor();
        public static TorvarelViewTypeOnboarding1TheNewSelveTorApp Onboarding_1_TheNewSelveTorApp = new TorvarelViewTypeOnboarding1TheNewSelveTorApp();
        public static TorvarelViewTypeOnboarding2TrackYourDelivery Onboarding_2_TrackYourDelivery = new TorvarelViewTypeOnboarding2TrackYourDelivery();
        public static TorvarelViewTypeOnboarding3SendAnItem Onboarding_3_SendAnItem = new TorvarelViewTypeOnboarding3SendAnItem();
        public static TorvarelViewTypeOnboarding4FindAddressesAndServices Onboarding_4_FindAddressesAndServices = new TorvarelViewTypeOnboarding4FindAddressesAndServices();
        public static TorvarelViewTypeOnboarding5MainLanding Onboarding_5_MainLanding = new TorvarelViewTypeOnboarding5MainLanding();

        /// <summary>
        /// Login is a separate field and type from NewLogin further down, so a screen reports
        /// through whichever of the two it is given.
        /// </summary>
        public static TorvarelViewTypeLogin Login = new TorvarelViewTypeLogin();

        /// <summary>
        /// Signup steps are numbered 1 to 6 in the field names. The address finder and its result
        /// share step 4, with the result marked by the _Result suffix rather than a new number.
        /// </summary>
        public static TorvarelViewTypeSignUp1Name Signup_1_Name = new TorvarelViewTypeSignUp1Name();
        public static TorvarelViewTypeSignUp2Email Signup_2_Email = new TorvarelViewTypeSignUp2Email();
        public static TorvarelViewTypeSignUp3Password Signup_3_Password = new TorvarelViewTypeSignUp3Password();
        public static TorvarelViewTypeSignup4AddressFinder Signup_4_AddressFinder = new TorvarelViewTypeSignup4AddressFinder();
        public static TorvarelViewTypeSignup4AddressFinderResult Signup_4_AddressFinder_Result = new TorvarelViewTypeSignup4AddressFinderResult();
        public static TorvarelViewTypeSignup5TermsAndConditions Signup_5_TermsAndConditions = new TorvarelViewTypeSignup5TermsAndConditions();
        public static TorvarelViewTypeSignup6Confirmation Signup_6_Confirmation = new TorvarelViewTypeSignup6Confirmation();

        /// <summary>
        /// Password reset has a form view and a separate confirmation view, each with its own type.
        /// </summary>
        public static TorvarelViewTypeResetPassword ResetPassword = new TorvarelViewTypeResetPassword();
        public static TorvarelViewTypeResetPasswordConfirmation ResetPassword_Confirmation = new TorvarelViewTypeResetPasswordConfirmation();

        /// <summary>
        /// Screens reached from the main navigation, the More menu or the footer, each a single
        /// view with no numbered steps.
        /// </summary>
        public static TorvarelViewTypeHome Home = new TorvarelViewTypeHome();
        public static TorvarelViewTypeDevice Device = new TorvarelViewTypeDevice();
        public static TorvarelViewTypeMore More = new TorvarelViewTypeMore();
        public static TorvarelViewTypeFooter Footer = new TorvarelViewTypeFooter();
        public static TorvarelViewTypeFind Find = new TorvarelViewTypeFind();
        public static TorvarelViewTypeHelpAndSupport HelpAndSupport = new TorvarelViewTypeHelpAndSupport();
        public static TorvarelViewTypePrivacyPolicy PrivacyPolicy = new TorvarelViewTypePrivacyPolicy();
        public static TorvarelViewTypeTermsOfUse TermsOfUse = new TorvarelViewTypeTermsOfUse();
        public static TorvarelViewTypeAccessibility Accessibility = new TorvarelViewTypeAccessibility();

        /// <summary>
        /// Tracking views: the search, a plain result, result variants for a signature, a safe
        /// place or delivery options, and the recently tracked list. Each variant is its own type,
        /// so choosing which field to report is up to the caller.
        /// </summary>
        public static TorvarelViewTypeTrackAnItem TrackAnItem = new TorvarelViewTypeTrackAnItem();
        public static TorvarelViewTypeTrackAnItemResult TrackAnItem_Result = new TorvarelViewTypeTrackAnItemResult();
        public static TorvarelViewTypeTrackAnItemResultWithSignature TrackAnItem_ResultWithSignature = new TorvarelViewTypeTrackAnItemResultWithSignature();
        public static TorvarelViewTypeTrackAnItemResultWithSafePlace TrackAnItem_ResultWithSafePlace = new TorvarelViewTypeTrackAnItemResultWithSafePlace();
        public static TorvarelViewTypeTrackAnItemResultWithDeliveryOptions TrackAnItem_ResultWithDeliveryOptions = new TorvarelViewTypeTrackAnItemResultWithDeliveryOptions();
        public static TorvarelViewTypeTrackAnItemRecentlyTrackedItems TrackAnItem_RecentlyTrackedItems = new TorvarelViewTypeTrackAnItemRecentlyTrackedItems();

        /// <summary>
        /// Services-near-you views: search, map and list results, one location-details view per
        /// kind of place, and the results filters. ServicesNearYou_ResultsFilters is a different
        /// field and type from ServicesNearYouFilters later on, so changing one does not affect the
        /// other.
        /// </summary>
        public static TorvarelViewTypeServicesNearYou ServicesNearYou = new TorvarelViewTypeServicesNearYou();
        public static TorvarelViewTypeServicesNearYouResultsMap ServicesNearYou_ResultsMap = new TorvarelViewTypeServicesNearYouResultsMap();
        public static TorvarelViewTypeServicesNearYouResultsList ServicesNearYou_ResultsList = new TorvarelViewTypeServicesNearYouResultsList();
        public static TorvarelViewTypeServicesNearYouLocationDetailsDeliveryOffice ServicesNearYou_LocationDetails_DeliveryOffice = new TorvarelViewTypeServicesNearYouLocationDetailsDeliveryOffice();
        public static TorvarelViewTypeServicesNearYouLocationDetailsPostOffice ServicesNearYou_LocationDetails_PostOffice = new TorvarelViewTypeServicesNearYouLocationDetailsPostOffice();
        public static TorvarelViewTypeServicesNearYouLocationDetailsPostbox ServicesNearYou_LocationDetails_Postbox = new TorvarelViewTypeServicesNearYouLocationDetailsPostbox();
        public static TorvarelViewTypeServicesNearYouLocationDetailsParcelPostbox ServicesNearYou_LocationDetails_ParcelPostbox = new TorvarelViewTypeServicesNearYouLocationDetailsParcelPostbox();
        public static TorvarelViewTypeServicesNearYouResultsFilters ServicesNearYou_ResultsFilters = new TorvarelViewTypeServicesNearYouResultsFilters();

        /// <summary>
        /// Stand-alone address finder and its result. The signup, redelivery, send-an-item and
        /// collection flows each declare their own finder and result pair instead of reusing these,
        /// so each flow reports a distinct view.
        /// </summary>
        public static TorvarelViewTypeAddressFinder AddressFinder = new TorvarelViewTypeAddressFinder();
        public static TorvarelViewTypeAddressFinderResult AddressFinder_Result = new TorvarelViewTypeAddressFinderResult();

        /// <summary>
        /// Proof-of-posting views. The first four fields use the plural MyProofsOfPosting and the
        /// last four the singular MyProofOfPosting, matching their type names, so a search for one
        /// spelling misses the other half of the group.
        /// </summary>
        public static TorvarelViewTypeMyProofsOfPosting MyProofsOfPosting = new TorvarelViewTypeMyProofsOfPosting();
        public static TorvarelViewTypeMyProofsOfPostingAddAReceipt MyProofsOfPosting_AddAReceipt = new TorvarelViewTypeMyProofsOfPostingAddAReceipt();
        public static TorvarelViewTypeMyProofsOfPostingViewAReceipt MyProofsOfPosting_ViewAReceipt = new TorvarelViewTypeMyProofsOfPostingViewAReceipt();
        public static TorvarelViewTypeMyProofsOfPostingOrderDetails MyProofsOfPosting_OrderDetails = new TorvarelViewTypeMyProofsOfPostingOrderDetails();
        public static TorvarelViewTypeMyProofOfPostingScanPostboxBarcode MyProofOfPosting_ScanPostboxBarcode = new TorvarelViewTypeMyProofOfPostingScanPostboxBarcode();
        public static TorvarelViewTypeMyProofOfPostingPlacedYourItem MyProofOfPosting_PlacedYourItem = new TorvarelViewTypeMyProofOfPostingPlacedYourItem();
        public static TorvarelViewTypeMyProofOfPostingWpbTempPopConfirmation MyProofOfPosting_WpbTempPopConfirmation = new TorvarelViewTypeMyProofOfPostingWpbTempPopConfirmation();
        public static TorvarelViewTypeMyProofOfPostingWopbPostBoxTempPopConfirmation MyProofOfPosting_WopbPostBoxTempPopConfirmation = new TorvarelViewTypeMyProofOfPostingWopbPostBoxTempPopConfirmation();

        /// <summary>
        /// Redelivery views reached from a card: details, its address finder and result, when to
        /// deliver, check, confirmation, history and options. The card steps for name, date and
        /// address are declared in a later group.
        /// </summary>
        public static TorvarelViewTypeRedelivery Redelivery = new TorvarelViewTypeRedelivery();
        public static TorvarelViewTypeRedeliveryDetailsFromCard Redelivery_DetailsFromCard = new TorvarelViewTypeRedeliveryDetailsFromCard();
        public static TorvarelViewTypeRedeliveryDetailsFromCardAddressFinder Redelivery_DetailsFromCard_AddressFinder = new TorvarelViewTypeRedeliveryDetailsFromCardAddressFinder();
        public static TorvarelViewTypeRedeliveryDetailsFromCardAddressFinderResult Redelivery_DetailsFromCard_AddressFinder_Result = new TorvarelViewTypeRedeliveryDetailsFromCardAddressFinderResult();
        public static TorvarelViewTypeRedeliveryWhenToDeliver Redelivery_WhenToDeliver = new TorvarelViewTypeRedeliveryWhenToDeliver();
        public static TorvarelViewTypeRedeliveryCheckDetails Redelivery_CheckDetails = new TorvarelViewTypeRedeliveryCheckDetails();
        public static TorvarelViewTypeRedeliveryConfirmation Redelivery_Confirmation = new TorvarelViewTypeRedeliveryConfirmation();
        public static TorvarelViewTypeRedeliveryHistory Redelivery_History = new TorvarelViewTypeRedeliveryHistory();
        public static TorvarelViewTypeRedeliveryOptions Redelivery_Options = new TorvarelViewTypeRedeliveryOptions();

        /// <summary>
        /// In-flight redelivery views start here with a postcode check and the display of options,
        /// which has its own view when options were already submitted. The groups below each pair
        /// an in-flight choice with its follow-on or thank-you views.
        /// </summary>
        public static TorvarelViewTypeRedeliveryInflightPostcodeCheck RedeliveryInflight_PostcodeCheck = new TorvarelViewTypeRedeliveryInflightPostcodeCheck();
        public static TorvarelViewTypeRedeliveryInflightDisplayOptions RedeliveryInflight_DisplayOptions = new TorvarelViewTypeRedeliveryInflightDisplayOptions();
        public static TorvarelViewTypeRedeliveryInflightDisplayOptionsAlreadySubmitted RedeliveryInflight_DisplayOptions_AlreadySubmitted = new TorvarelViewTypeRedeliveryInflightDisplayOptionsAlreadySubmitted();

        public static TorvarelViewTypeRedeliveryInflightTryMyNeighbour RedeliveryInflight_TryMyNeighbour = new TorvarelViewTypeRedeliveryInflightTryMyNeighbour();
        public static TorvarelViewTypeRedeliveryInflightTryMyNeighbourThankYou RedeliveryInflight_TryMyNeighbour_ThankYou = new TorvarelViewTypeRedeliveryInflightTryMyNeighbourThankYou();

        public static TorvarelViewTypeRedeliveryInflightChooseASafeplace RedeliveryInflight_ChooseASafeplace = new TorvarelViewTypeRedeliveryInflightChooseASafeplace();
        public static TorvarelViewTypeRedeliveryInflightChooseASafeplaceThankYou RedeliveryInflight_ChooseASafeplace_ThankYou = new TorvarelViewTypeRedeliveryInflightChooseASafeplaceThankYou();

        /// <summary>
        /// Collect-your-parcel and collect-from-post-office repeat the same five-view pattern: map
        /// results, list results, location details, selection and thank-you, each as a separate
        /// type.
        /// </summary>
        public static TorvarelViewTypeRedeliveryInflightCollectYourParcelResultsMap RedeliveryInflight_CollectYourParcel_ResultsMap = new TorvarelViewTypeRedeliveryInflightCollectYourParcelResultsMap();
        public static TorvarelViewTypeRedeliveryInflightCollectYourParcelResultsList RedeliveryInflight_CollectYourParcel_ResultsList = new TorvarelViewTypeRedeliveryInflightCollectYourParcelResultsList();
        public static TorvarelViewTypeRedeliveryInflightCollectYourParcelLocationDetails RedeliveryInflight_CollectYourParcel_LocationDetails = new TorvarelViewTypeRedeliveryInflightCollectYourParcelLocationDetails();
        public static TorvarelViewTypeRedeliveryInflightCollectYourParcelSelection RedeliveryInflight_CollectYourParcel_Selection = new TorvarelViewTypeRedeliveryInflightCollectYourParcelSelection();
        public static TorvarelViewTypeRedeliveryInflightCollectYourParcelThankYou RedeliveryInflight_CollectYourParcel_ThankYou = new TorvarelViewTypeRedeliveryInflightCollectYourParcelThankYou();

        public static TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeResultsMap RedeliveryInflight_CollectFromPostOffice_ResultsMap = new TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeResultsMap();
        public static TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeResultsList RedeliveryInflight_CollectFromPostOffice_ResultsList = new TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeResultsList();
        public static TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeLocationDetails RedeliveryInflight_CollectFromPostOffice_LocationDetails = new TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeLocationDetails();
        public static TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeSelection RedeliveryInflight_CollectFromPostOffice_Selection = new TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeSelection();
        public static TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeThankYou RedeliveryInflight_CollectFromPostOffice_ThankYou = new TorvarelViewTypeRedeliveryInflightCollectFromPostOfficeThankYou();

        /// <summary>
        /// Collecting from a delivery office has a single view, with no results, selection or
        /// thank-you view like the groups above.
        /// </summary>
        public static TorvarelViewTypeRedeliveryInflightCollectFromDeliveryOffice RedeliveryInflight_CollectFromDeliveryOffice = new TorvarelViewTypeRedeliveryInflightCollectFromDeliveryOffice();

        public static TorvarelViewTypeRedeliveryInflightBookARedelivery RedeliveryInflight_BookARedelivery = new TorvarelViewTypeRedeliveryInflightBookARedelivery();
        public static TorvarelViewTypeRedeliveryInflightBookARedeliveryThankYou RedeliveryInflight_BookARedelivery_ThankYou = new TorvarelViewTypeRedeliveryInflightBookARedeliveryThankYou();

        /// <summary>
        /// Delivering to my address has two views, the choice and its thank-you.
        /// </summary>
        public static TorvarelViewTypeRedeliveryInflightDeliverToMyAddress RedeliveryInflight_DeliverToMyAddress = new TorvarelViewTypeRedeliveryInflightDeliverToMyAddress();
        public static TorvarelViewTypeRedeliveryInflightDeliverToMyAddressThankYou RedeliveryInflight_DeliverToMyAddress_ThankYou = new TorvarelViewTypeRedeliveryInflightDeliverToMyAddressThankYou();

        /// <summary>
        /// Delivering to another address has three views: select, details and thank-you.
        /// </summary>
        public static TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressSelect RedeliveryInflight_DeliverToAnotherAddress_Select = new TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressSelect();
        public static TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressDetails RedeliveryInflight_DeliverToAnotherAddress_Details = new TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressDetails();
        public static TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressThankYou RedeliveryInflight_DeliverToAnotherAddress_ThankYou = new TorvarelViewTypeRedeliveryInflightDeliverToAnotherAddressThankYou();

        /// <summary>
        /// Send-an-item views, grouped as the field names give them: landing, history and nearest
        /// drop-off, then the how-it-works pages, item details, size, parcel options, arrival time,
        /// addresses, summary, payment outcomes and confirmation.
        /// </summary>
        public static TorvarelViewTypeSendAnItem SendAnItem = new TorvarelViewTypeSendAnItem();
        public static TorvarelViewTypeSendAnItemHistory SendAnItem_History = new TorvarelViewTypeSendAnItemHistory();
        public static TorvarelViewTypeSendAnItemFindNearestDropOff SendAnItem_FindNearestDropOff = new TorvarelViewTypeSendAnItemFindNearestDropOff();

        public static TorvarelViewTypeSendAnItemHowItWorksInfoBuyPostage SendAnItem_HowItWorksInfo_BuyPostage = new TorvarelViewTypeSendAnItemHowItWorksInfoBuyPostage();
        public static TorvarelViewTypeSendAnItemHowItWorksInfoDownloadAndPrint SendAnItem_HowItWorksInfo_DownloadAndPrint = new TorvarelViewTypeSendAnItemHowItWorksInfoDownloadAndPrint();
        public static TorvarelViewTypeSendAnItemHowItWorksInfoFindDropOffLocation SendAnItem_HowItWorksInfo_FindDropOffLocation = new TorvarelViewTypeSendAnItemHowItWorksInfoFindDropOffLocation();
        public static TorvarelViewTypeSendAnItemHowItWorksInfoProofOfPostage SendAnItem_HowItWorksInfo_ProofOfPostage = new TorvarelViewTypeSendAnItemHowItWorksInfoProofOfPostage();

        /// <summary>
        /// The weight estimator is a separate view from weight entry, so each reports its own page
        /// data.
        /// </summary>
        public static TorvarelViewTypeSendAnItemItemDetailsItemWeight SendAnItem_ItemDetails_ItemWeight = new TorvarelViewTypeSendAnItemItemDetailsItemWeight();
        public static TorvarelViewTypeSendAnItemItemDetailsItemWeightEstimator SendAnItem_ItemDetails_ItemWeightEstimator = new TorvarelViewTypeSendAnItemItemDetailsItemWeightEstimator();

        public static TorvarelViewTypeSendAnItemWhatSizeIsYourItem SendAnItem_WhatSizeIsYourItem = new TorvarelViewTypeSendAnItemWhatSizeIsYourItem();
        public static TorvarelViewTypeSendAnItemParcelOptions SendAnItem_ParcelOptions = new TorvarelViewTypeSendAnItemParcelOptions();
        public static TorvarelViewTypeSendAnItemWhenShouldItArrive SendAnItem_WhenShouldItArrive = new TorvarelViewTypeSendAnItemWhenShouldItArrive();
        /// <summary>
        /// Recipient, sender and billing address each have a details view plus their own address
        /// finder and finder result, nine fields in all, following the _AddressFinder and
        /// _AddressFinder_Result naming used by the other flows.
        /// </summary>
        public static TorvarelViewTypeSendAnItemRecipientsDetails SendAnItem_RecipientsDetails = new TorvarelViewTypeSendAnItemRecipientsDetails();
        public static TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinder SendAnItem_RecipientsDetails_AddressFinder = new TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinder();
        public static TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinderResult SendAnItem_RecipientsDetails_AddressFinder_Result = new TorvarelViewTypeSendAnItemRecipientsDetailsAddressFinderResult();
        public static TorvarelViewTypeSendAnItemSendersDetails SendAnItem_SendersDetails = new TorvarelViewTypeSendAnItemSendersDetails();
        public static TorvarelViewTypeSendAnItemSendersDetailsAddressFinder SendAnItem_SendersDetails_AddressFinder = new TorvarelViewTypeSendAnItemSendersDetailsAddressFinder();
        public static TorvarelViewTypeSendAnItemSendersDetailsAddressFinderResult SendAnItem_SendersDetails_AddressFinder_Result = new TorvarelViewTypeSendAnItemSendersDetailsAddressFinderResult();
        public static TorvarelViewTypeSendAnItemEnterBillingAddress SendAnItem_EnterBillingAddress = new TorvarelViewTypeSendAnItemEnterBillingAddress();
        public static TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinder SendAnItem_EnterBillingAddress_AddressFinder = new TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinder();
        public static TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinderResult SendAnItem_EnterBillingAddress_AddressFinder_Result = new TorvarelViewTypeSendAnItemEnterBillingAddressAddressFinderResult();

        /// <summary>
        /// Order summary and confirm details are two distinct views with their own types.
        /// </summary>
        public static TorvarelViewTypeSendAnItemOrderSummary SendAnItem_OrderSummary = new TorvarelViewTypeSendAnItemOrderSummary();
        public static TorvarelViewTypeSendAnItemConfirmDetails SendAnItem_ConfirmDetails = new TorvarelViewTypeSendAnItemConfirmDetails();

        /// <summary>
        /// Payment has one view for the payment itself and one for each outcome: success, failure
        /// and cancellation.
        /// </summary>
        public static TorvarelViewTypeSendAnItemPayment SendAnItem_Payment = new TorvarelViewTypeSendAnItemPayment();
        public static TorvarelViewTypeSendAnItemPaymentSuccess SendAnItem_PaymentSuccess = new TorvarelViewTypeSendAnItemPaymentSuccess();
        public static TorvarelViewTypeSendAnItemPaymentFailure SendAnItem_PaymentFailure = new TorvarelViewTypeSendAnItemPaymentFailure();
        public static TorvarelViewTypeSendAnItemPaymentCancelled SendAnItem_PaymentCancelled = new TorvarelViewTypeSendAnItemPaymentCancelled();

        /// <summary>
        /// Order confirmation and cancellation-or-refunds close the send-an-item group.
        /// </summary>
        public static TorvarelViewTypeSendAnItemOrderConfirmation SendAnItem_OrderConfirmation = new TorvarelViewTypeSendAnItemOrderConfirmation();
        public static TorvarelViewTypeSendAnItemCancellationOrRefunds SendAnItem_CancellationOrRefunds = new TorvarelViewTypeSendAnItemCancellationOrRefunds();

        /// <summary>
        /// Guest (not logged in) views.
        /// </summary>
        public static TorvarelViewTypeAnonTermsAndConditions Anon_TermsAndConditions = new TorvarelViewTypeAnonTermsAndConditions();
        /// <summary>
        /// The field name says TrackAnItemSearch, but its type is TorvarelViewTypeAnonTrackAnItem,
        /// so look the class up by type. The two result views differ by the HidePod and ShowPod
        /// suffixes and are separate types.
        /// </summary>
        public static TorvarelViewTypeAnonTrackAnItem Anon_TrackAnItemSearch = new TorvarelViewTypeAnonTrackAnItem();
        public static TorvarelViewTypeAnonTrackAnItemResultHidePod Anon_TrackAnItemResultHidePod = new TorvarelViewTypeAnonTrackAnItemResultHidePod();
        public static TorvarelViewTypeAnonTrackAnItemResultShowPod Anon_TrackAnItemResultShowPod = new TorvarelViewTypeAnonTrackAnItemResultShowPod();

        /// <summary>
        /// Tracking views besides the search and result views above.
        /// </summary>
        public static TorvarelViewTypeTrackAnItemError TrackAnItem_Error = new TorvarelViewTypeTrackAnItemError();
        /// <summary>
        /// The field TrackAnItem_EditAlias holds a TorvarelViewTypeEditAlias, whose type name lacks
        /// the TrackAnItem part. The survey and feedback fields below have no TrackAnItem prefix at
        /// all, although they sit in this group.
        /// </summary>
        public static TorvarelViewTypeEditAlias TrackAnItem_EditAlias = new TorvarelViewTypeEditAlias();
        public static TorvarelViewTypeTrackAnItemButtonSwipe TrackAnItem_ButtonSwipe = new TorvarelViewTypeTrackAnItemButtonSwipe();
        public static TorvarelViewTypeTrackAnItemResultLiveTracking TrackAnItem_Result_LiveTracking = new TorvarelViewTypeTrackAnItemResultLiveTracking();
        public static TorvarelViewTypeTrackingSurvey TrackingSurvey = new TorvarelViewTypeTrackingSurvey();
        public static TorvarelViewTypeDeliveryFeedback DeliveryFeedback = new TorvarelViewTypeDeliveryFeedback();

        /// <summary>
        /// Login, terms and the views reached from the More menu.
        /// </summary>
        public static TorvarelViewTypeNewLogin NewLogin = new TorvarelViewTypeNewLogin();
        /// <summary>
        /// Only More_AboutTheApp and More_LeaveFeedback carry the More prefix; the message centre,
        /// account, address and delivery-preference views declared with them do not.
        /// </summary>
        public static TorvarelViewTypeTermsOfUseDialog TermsOfUseDialog = new TorvarelViewTypeTermsOfUseDialog();
        public static TorvarelViewTypeMoreAboutTheApp More_AboutTheApp = new TorvarelViewTypeMoreAboutTheApp();
        public static TorvarelViewTypeMoreLeaveFeedback More_LeaveFeedback = new TorvarelViewTypeMoreLeaveFeedback();
        public static TorvarelViewTypeMessageCentre MessageCentre = new TorvarelViewTypeMessageCentre();
        public static TorvarelViewTypeManageAccount ManageAccount = new TorvarelViewTypeManageAccount();
        public static TorvarelViewTypeUpdateAddress UpdateAddress = new TorvarelViewTypeUpdateAddress();
        public static TorvarelViewTypeDeliveryPreferencesAndAddress DeliveryPreferencesAndAddress = new TorvarelViewTypeDeliveryPreferencesAndAddress();

        /// <summary>
        /// Purchase history, proof of postage, the parcel sizer and the services filters.
        /// </summary>
        public static TorvarelViewTypePurchaseHistory PurchaseHistory = new TorvarelViewTypePurchaseHistory();
        /// <summary>
        /// The cancel-collection dialog is a view of its own, separate from the purchase history
        /// list that shares its name.
        /// </summary>
        public static TorvarelViewTypePurchaseHistoryCancelCollectionDialog PurchaseHistoryCancelCollectionDialog = new TorvarelViewTypePurchaseHistoryCancelCollectionDialog();
        public static TorvarelViewTypeProofOfPostageLandingPage ProofOfPostageLandingPage = new TorvarelViewTypeProofOfPostageLandingPage();
        public static TorvarelViewTypeArParcelSizer ArParcelSizer = new TorvarelViewTypeArParcelSizer();
        public static TorvarelViewTypeServicesNearYouFilters ServicesNearYouFilters = new TorvarelViewTypeServicesNearYouFilters();

        /// <summary>
        /// Redelivery card steps. The address-on-card and nearby-address steps each have their own
        /// finder and result views.
        /// </summary>
        public static TorvarelViewTypeRedelivery1NameOnCard Redelivery_NameOnCard = new TorvarelViewTypeRedelivery1NameOnCard();
        /// <summary>
        /// Only the name and date steps carry numbers in their type names (1 and 2); the
        /// address-on-card and nearby-address types are unnumbered. The nearby-address finder types
        /// drop the second Address before Finder, so their names differ from the fields that hold
        /// them.
        /// </summary>
        public static TorvarelViewTypeRedelivery2DateOnCard Redelivery_DateOnCard = new TorvarelViewTypeRedelivery2DateOnCard();
        public static TorvarelViewTypeRedeliveryAddressOnCard Redelivery_AddressOnCard = new TorvarelViewTypeRedeliveryAddressOnCard();
        public static TorvarelViewTypeRedeliveryAddressOnCardAddressFinder Redelivery_AddressOnCard_AddressFinder = new TorvarelViewTypeRedeliveryAddressOnCardAddressFinder();
        public static TorvarelViewTypeRedeliveryAddressOnCardAddressFinderResult Redelivery_AddressOnCard_AddressFinder_Result = new TorvarelViewTypeRedeliveryAddressOnCardAddressFinderResult();
        public static TorvarelViewTypeRedeliveryNearByAddress Redelivery_NearByAddress = new TorvarelViewTypeRedeliveryNearByAddress();
        public static TorvarelViewTypeRedeliveryNearByAddressFinder Redelivery_NearByAddress_AddressFinder = new TorvarelViewTypeRedeliveryNearByAddressFinder();
        public static TorvarelViewTypeRedeliveryNearByAddressFinderResult Redelivery_NearByAddress_AddressFinder_Result = new TorvarelViewTypeRedeliveryNearByAddressFinderResult();

        /// <summary>
        /// Consumer collections: the landing page, booking a collection and viewing a booked one.
        /// </summary>
        public static TorvarelViewTypeConsumerCollectionsLandingPage ConsumerCollectionsLandingPage = new TorvarelViewTypeConsumerCollectionsLandingPage();
        /// <summary>
        /// Field names in this group mix styles. Most run the words together, while the
        /// enter-address fields use underscores and end in AddressFinder and AddressFinder_Result,
        /// although their types say AddressSearch and AddressResultList.
        /// </summary>
        public static TorvarelViewTypeConsumerCollectionsBookCollectionEnterReference ConsumerCollectionsBookCollectionEnterReference = new TorvarelViewTypeConsumerCollectionsBookCollectionEnterReference();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionWhatSizeIsYourItem ConsumerCollectionsBookCollectionWhatSizeIsYourItem = new TorvarelViewTypeConsumerCollectionsBookCollectionWhatSizeIsYourItem();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionItemWeight ConsumerCollectionsBookCollectionItemWeight = new TorvarelViewTypeConsumerCollectionsBookCollectionItemWeight();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionBasket ConsumerCollectionsBookCollectionBasket = new TorvarelViewTypeConsumerCollectionsBookCollectionBasket();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionEnterAddress ConsumerCollections_BookCollection_EnterAddress = new TorvarelViewTypeConsumerCollectionsBookCollectionEnterAddress();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionAddressSearch ConsumerCollections_BookCollection_EnterAddress_AddressFinder = new TorvarelViewTypeConsumerCollectionsBookCollectionAddressSearch();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionAddressResultList ConsumerCollections_BookCollection_EnterAddress_AddressFinder_Result = new TorvarelViewTypeConsumerCollectionsBookCollectionAddressResultList();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionChooseDate ConsumerCollectionsBookCollectionChooseDate = new TorvarelViewTypeConsumerCollectionsBookCollectionChooseDate();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionChooseSafePlace ConsumerCollectionsBookCollectionChooseSafePlace = new TorvarelViewTypeConsumerCollectionsBookCollectionChooseSafePlace();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionSummary ConsumerCollectionsBookCollectionSummary = new TorvarelViewTypeConsumerCollectionsBookCollectionSummary();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutDetails ConsumerCollectionsBookCollectionCheckoutDetails = new TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutDetails();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutPaymentMethod ConsumerCollectionsBookCollectionCheckoutPaymentMethod = new TorvarelViewTypeConsumerCollectionsBookCollectionCheckoutPaymentMethod();
        public static TorvarelViewTypeConsumerCollectionsBookCollectionOrderConfirmation ConsumerCollectionsBookCollectionOrderConfirmation = new TorvarelViewTypeConsumerCollectionsBookCollectionOrderConfirmation();
        /// <summary>
        /// The your-collection views cover a collection that has already been booked: entering its
        /// reference, its order summary and confirming its cancellation.
        /// </summary>
        public static TorvarelViewTypeConsumerCollectionsYourCollectionEnterReference ConsumerCollectionsYourCollectionEnterReference = new TorvarelViewTypeConsumerCollectionsYourCollectionEnterReference();
        public static TorvarelViewTypeConsumerCollectionsYourCollectionOrderSummary ConsumerCollectionsYourCollectionOrderSummary = new TorvarelViewTypeConsumerCollectionsYourCollectionOrderSummary();
        public static TorvarelViewTypeConsumerCollectionsYourCollectionOrderDetailsConfirmCancellation ConsumerCollectionsYourCollectionOrderDetailsConfirmCancellation = new TorvarelViewTypeConsumerCollectionsYourCollectionOrderDetailsConfirmCancellation();

        /// <summary>
        /// A collection booked inside the send-an-item flow has its own address, date and safe
        /// place views.
        /// </summary>
        public static TorvarelViewTypeSendAnItemCollectionAddressSummary SendAnItem_Collection_AddressSummary = new TorvarelViewTypeSendAnItemCollectionAddressSummary();
        /// <summary>
        /// As in the consumer collections group, the address-summary finder fields use
        /// AddressFinder names for the AddressSearch and AddressResultList types. The date and
        /// safe-place fields drop the underscores.
        /// </summary>
        public static TorvarelViewTypeSendAnItemCollectionAddressSearch SendAnItem_Collection_AddressSummary_AddressFinder = new TorvarelViewTypeSendAnItemCollectionAddressSearch();
        public static TorvarelViewTypeSendAnItemCollectionAddressResultList SendAnItem_Collection_AddressSummary_AddressFinder_Result = new TorvarelViewTypeSendAnItemCollectionAddressResultList();
        public static TorvarelViewTypeSendAnItemCollectionChooseDate SendAnItemCollectionChooseDate = new TorvarelViewTypeSendAnItemCollectionChooseDate();
        public static TorvarelViewTypeSendAnItemCollectionChooseSafePlace SendAnItemCollectionChooseSafePlace = new TorvarelViewTypeSendAnItemCollectionChooseSafePlace();

        /// <summary>
        /// Extra page-view data for a view shown with an error: the message shown and the kind of
        /// error, under the same keys that network errors report.
        /// </summary>
        public static Dictionary<string, object> GetPageErrorMessage(string message, string errorType)
        {
            // Builds a new dictionary on each call with exactly the two keys pageErrorMessage and
            // pageErrorType. Unlike GetViewData, the values are stored as given, so a null message
            // or error type stays null. Because each call returns a fresh dictionary, a caller can
            // add to or change it without affecting other calls.
            return new Dictionary<string, object>
            {
                {"pageErrorMessage", message},
                {"pageErrorType", errorType}
            };
        }

        /// <summary>
        /// Name of view.
        /// </summary>
        public abstract string PageApplicationName { get; }

        /// <summary>
        /// Title of view.  Usually includes previous app steps AND the current view.
        /// </summary>
        public abstract string PageApplicationStep { get; }

        /// <summary>
        /// Defines the base Torvarel template for the view.
        /// </summary>
        public abstract TorvarelTemplateType PageTemplate { get; }

        /// <summary>
        /// Shows the breadcrumb path of the current view.
        /// </summary>
        public virtual TorvarelBreadCrumbType PageBreadCrumb { get { return TorvarelBreadCrumbType.HomeWithNameAndStep(this); } }

        /// <summary>
        /// Page name built by the TorvarelPageType factory from this view. ToString and GetViewData
        /// both read its PathWithPrefix, so an override changes the text form and the pageName
        /// entry together. It is evaluated on every access, not cached.
        /// </summary>
        public virtual TorvarelPageType PageName { get { return TorvarelPageType.NameAndStep(this); } }

        /// <summary>
        /// Null by default. No member of this class reads it, so an override only affects code
        /// elsewhere that asks for it.
        /// </summary>
        public virtual string[] PageNameCustomSteps { get { return null; } }

        /// <summary>
        /// Tags of the view. Empty unless a subclass overrides it.
        /// </summary>
        public virtual string[] Tags => new string[0];

        /// <summary>
        /// True for a page shown to a guest (not logged in) user.
        /// </summary>
        public virtual bool IsGuestPage => false;

        /// <summary>
        /// Menu tree from the TorvarelTreeType factory, given this view just as the breadcrumb and
        /// page name are. Its Path becomes the pageMenuTree entry, and a null tree gives a null
        /// entry until the swap at the end of GetViewData.
        /// </summary>
        public virtual TorvarelTreeType PageMenuTree { get { return TorvarelTreeType.NameAndStep(this); } }

        /// <summary>
        /// Default back button event.  Can be overridden for custom events.
        /// </summary>
        public virtual TorvarelEventType BackButtonEvent
        {
            get
            {
                // Built again by TorvarelEventType.BuildBackEvent on every read, passing this view
                // so the event can be derived from it. An override can return a different event
                // without touching the factory.
                return TorvarelEventType.BuildBackEvent(this);
            }
        }

        #region Torvarel Methods

        /// <summary>
        /// Text form of the view: the literal View_ followed by the page name's path with prefix.
        /// It reads PageName without a null check, so a view whose PageName is null throws here,
        /// even though GetViewData tolerates a null PageName.
        /// </summary>
        public override string ToString()
        {
            // For example, if PageName.PathWithPrefix returned X, this would return View_X.
            return $"View_{this.PageName.PathWithPrefix}";
        }

        /// <summary>
        /// Gets view data with any null values replaced by empty strings.
        /// </summary>
        public virtual Dictionary<string, object> GetViewData()
        {
            // Collects ten entries. Breadcrumb, menu tree, template and page name are read through
            // ?., so a null object yields a null value instead of an exception. Language, persona,
            // page type and visitor segment come from the private constants, and the application
            // name and step come from the abstract properties. The collection initializer calls
            // Add, so a repeated key would throw ArgumentException when this runs. A subclass
            // override can call the base and add more keys to the dictionary it returns.
            Dictionary<string, object> listValues = new Dictionary<string, object>()
            {
                {"pageBreadCrumb", this.PageBreadCrumb?.Path },
                {"pageMenuTree", this.PageMenuTree?.Path },
                {"pageTemplate", this.PageTemplate?.Name },

                {"pageLanguage", pageLanguage },
                {"pageName", this.PageName?.PathWithPrefix },
                {"pageApplicationName", this.PageApplicationName },
                {"pageApplicationStep", this.PageApplicationStep },

                {"pagePersona", pagePersona },
                {"pageType", pageType },
                {"visitorSegment", visitorSegment }
            };
            // The swap comes last, so nulls from any source above, including abstract properties a
            // subclass returns as null, are replaced before the dictionary leaves this method.
            // Entries added to the result after this call get no such replacement.
            return listValues.SwapNullValuesWithEmptyString();
        }

        #endregion
    }
}
