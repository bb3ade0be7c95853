/*
 * Defines a fixed set of named page templates, each held as a static instance whose Name string is
 * reported to analytics. Callers pick an instance by field and read Name, or rely on ToString,
 * which returns the same string. The breadcrumb and tree path builders fall back to
 * PageTemplate?.Name when a view has no step, so these strings can become path parts. For example,
 * a view with application name "Track", no step and the Search template gives the tree path
 * "RM_App|Track|Search".
 */
namespace Library.SelveTor.Portable.Torvarel
{
    /// <summary>
    /// The Name is the text sent to analytics and can differ from the field name. LoginRegistration
    /// sends "Login", while Login sends "LoginPage".
    /// </summary>
    public class TorvarelTemplateType
    {
        /// <summary>
        /// Each field is a separate instance, created once when the type is first initialized. The
        /// class overrides neither Equals nor GetHashCode, so comparisons against these fields work
        /// by reference, and two instances built from the same string are not equal.
        /// </summary>
        public static TorvarelTemplateType LandingPage = new TorvarelTemplateType("LandingPage");
        public static TorvarelTemplateType Options = new TorvarelTemplateType("Options");
        public static TorvarelTemplateType History = new TorvarelTemplateType("History");
        public static TorvarelTemplateType Information = new TorvarelTemplateType("Information");
        /// <summary>
        /// The path builders drop repeated parts. If a view's application name is also "Search" and
        /// it has no step, this template adds nothing, and the breadcrumb is just "Home|Search".
        /// </summary>
        public static TorvarelTemplateType Search = new TorvarelTemplateType("Search");
        public static TorvarelTemplateType Results = new TorvarelTemplateType("Results");
        public static TorvarelTemplateType LoginRegistration = new TorvarelTemplateType("Login");
        /// <summary>
        /// Looking up the string "Login" therefore finds LoginRegistration, not this field. Code
        /// that matches on Name has to use "LoginPage" for this one.
        /// </summary>
        public static TorvarelTemplateType Login = new TorvarelTemplateType("LoginPage");
        /// <summary>
        /// The Name keeps the lower-case p of the field name, so it is "Homepage" and not
        /// "HomePage".
        /// </summary>
        public static TorvarelTemplateType Homepage = new TorvarelTemplateType("Homepage");
        /// <summary>
        /// Like Login, this field and Onboarding below report a Name with a "Page" suffix that
        /// their field names lack. Signup sends "SignupPage" and Onboarding sends "OnboardingPage".
        /// </summary>
        public static TorvarelTemplateType Signup = new TorvarelTemplateType("SignupPage");
        public static TorvarelTemplateType Onboarding = new TorvarelTemplateType("OnboardingPage");
        public static TorvarelTemplateType WebView = new TorvarelTemplateType("WebView");
        public static TorvarelTemplateType ResetPassword = new TorvarelTemplateType("ResetPassword");
        /// <summary>
        /// Footer is the last entry in the first group. In that group the Name usually matches the
        /// field name, with the four exceptions noted above.
        /// </summary>
        public static TorvarelTemplateType Footer = new TorvarelTemplateType("Footer");
        /// <summary>
        /// From here to ViewQrCodePage, each Name equals its field name and ends in "Page". The
        /// fields are in ordinal order, with uppercase before lowercase, so ConfirmOptOutPage comes
        /// before ConfirmationPage. Nothing depends on that order, since each initializer stands
        /// alone.
        /// </summary>
        public static TorvarelTemplateType AddVideoMessagePage = new TorvarelTemplateType("AddVideoMessagePage");
        public static TorvarelTemplateType AddressAndDeliveryPreferencesPage = new TorvarelTemplateType("AddressAndDeliveryPreferencesPage");
        public static TorvarelTemplateType AddressPage = new TorvarelTemplateType("AddressPage");
        public static TorvarelTemplateType AddressUpdatePage = new TorvarelTemplateType("AddressUpdatePage");
        /// <summary>
        /// This and the next field differ only by the NoDp part, so both strings must be matched
        /// exactly. The same holds for the two ConfirmAddress entries further down.
        /// </summary>
        public static TorvarelTemplateType AddressViaPathfinderNoDpPage = new TorvarelTemplateType("AddressViaPathfinderNoDpPage");
        public static TorvarelTemplateType AddressViaPathfinderPage = new TorvarelTemplateType("AddressViaPathfinderPage");
        public static TorvarelTemplateType ArSpecialStampsPage = new TorvarelTemplateType("ArSpecialStampsPage");
        public static TorvarelTemplateType CameraAccessConsentPage = new TorvarelTemplateType("CameraAccessConsentPage");
        public static TorvarelTemplateType CancelCollectionPage = new TorvarelTemplateType("CancelCollectionPage");
        public static TorvarelTemplateType CancelOrderConfirmedPage = new TorvarelTemplateType("CancelOrderConfirmedPage");
        public static TorvarelTemplateType ChangePasswordPage = new TorvarelTemplateType("ChangePasswordPage");
        public static TorvarelTemplateType CollectionCancelledPage = new TorvarelTemplateType("CollectionCancelledPage");
        public static TorvarelTemplateType CollectionPage = new TorvarelTemplateType("CollectionPage");
        public static TorvarelTemplateType ConfirmAddressNoDpPage = new TorvarelTemplateType("ConfirmAddressNoDpPage");
        public static TorvarelTemplateType ConfirmAddressPage = new TorvarelTemplateType("ConfirmAddressPage");
        public static TorvarelTemplateType ConfirmDeletePreferencesPage = new TorvarelTemplateType("ConfirmDeletePreferencesPage");
        public static TorvarelTemplateType ConfirmDeliveryPreferencesPage = new TorvarelTemplateType("ConfirmDeliveryPreferencesPage");
        public static TorvarelTemplateType ConfirmOptOutPage = new TorvarelTemplateType("ConfirmOptOutPage");
        public static TorvarelTemplateType ConfirmationPage = new TorvarelTemplateType("ConfirmationPage");
        public static TorvarelTemplateType ContactDetailsPage = new TorvarelTemplateType("ContactDetailsPage");
        public static TorvarelTemplateType DataUsagePage = new TorvarelTemplateType("DataUsagePage");
        public static TorvarelTemplateType DataWarningPage = new TorvarelTemplateType("DataWarningPage");
        public static TorvarelTemplateType DeleteAccountPage = new TorvarelTemplateType("DeleteAccountPage");
        public static TorvarelTemplateType DeletePreferencesPage = new TorvarelTemplateType("DeletePreferencesPage");
        public static TorvarelTemplateType DeleteReceiptConfirmPage = new TorvarelTemplateType("DeleteReceiptConfirmPage");
        public static TorvarelTemplateType DeleteReceiptPage = new TorvarelTemplateType("DeleteReceiptPage");
        /// <summary>
        /// These two Names differ only in the digit, 1 or 2.
        /// </summary>
        public static TorvarelTemplateType DeliveryPreferencesNotAvailable1Page = new TorvarelTemplateType("DeliveryPreferencesNotAvailable1Page");
        public static TorvarelTemplateType DeliveryPreferencesNotAvailable2Page = new TorvarelTemplateType("DeliveryPreferencesNotAvailable2Page");
        public static TorvarelTemplateType DropOffYourLetterInPostboxPage = new TorvarelTemplateType("DropOffYourLetterInPostboxPage");
        public static TorvarelTemplateType EditDetailsPage = new TorvarelTemplateType("EditDetailsPage");
        public static TorvarelTemplateType EpopOnboardingPage = new TorvarelTemplateType("EpopOnboardingPage");
        public static TorvarelTemplateType FeedbackPage = new TorvarelTemplateType("FeedbackPage");
        public static TorvarelTemplateType GetInstantDeliveryNotificationsPage = new TorvarelTemplateType("GetInstantDeliveryNotificationsPage");
        public static TorvarelTemplateType LiveTrackingPage = new TorvarelTemplateType("LiveTrackingPage");
        /// <summary>
        /// This Name uses "Service" in the singular, while the next two use "Services". The three
        /// strings are therefore distinct and must be matched exactly.
        /// </summary>
        public static TorvarelTemplateType LocationServiceDisabledPage = new TorvarelTemplateType("LocationServiceDisabledPage");
        public static TorvarelTemplateType LocationServicesDisabledAppPage = new TorvarelTemplateType("LocationServicesDisabledAppPage");
        public static TorvarelTemplateType LocationServicesDisabledDevicePage = new TorvarelTemplateType("LocationServicesDisabledDevicePage");
        /// <summary>
        /// This entry sorts before MessageCentrePage because 'M' comes before 'P' in ordinal order.
        /// </summary>
        public static TorvarelTemplateType MessageCentreMessagePage = new TorvarelTemplateType("MessageCentreMessagePage");
        public static TorvarelTemplateType MessageCentrePage = new TorvarelTemplateType("MessageCentrePage");
        public static TorvarelTemplateType MoreCtaPage = new TorvarelTemplateType("MoreCtaPage");
        public static TorvarelTemplateType NotificationsPage = new TorvarelTemplateType("NotificationsPage");
        /// <summary>
        /// The Name keeps the upper-case OCR run of the field name unchanged, here and in
        /// OCRScanPage.
        /// </summary>
        public static TorvarelTemplateType OCRInfoPage = new TorvarelTemplateType("OCRInfoPage");
        public static TorvarelTemplateType OCRScanPage = new TorvarelTemplateType("OCRScanPage");
        public static TorvarelTemplateType OptOutPage = new TorvarelTemplateType("OptOutPage");
        public static TorvarelTemplateType OrderCancelledPage = new TorvarelTemplateType("OrderCancelledPage");
        public static TorvarelTemplateType OrderCollectionCancelledPage = new TorvarelTemplateType("OrderCollectionCancelledPage");
        public static TorvarelTemplateType OrderDetailsPage = new TorvarelTemplateType("OrderDetailsPage");
        public static TorvarelTemplateType OtherErrorsPage = new TorvarelTemplateType("OtherErrorsPage");
        public static TorvarelTemplateType PaperReceiptDetailsPage = new TorvarelTemplateType("PaperReceiptDetailsPage");
        public static TorvarelTemplateType PaperReceiptPage = new TorvarelTemplateType("PaperReceiptPage");
        public static TorvarelTemplateType PersonalDetailsPage = new TorvarelTemplateType("PersonalDetailsPage");
        public static TorvarelTemplateType PostOfficePopupPage = new TorvarelTemplateType("PostOfficePopupPage");
        public static TorvarelTemplateType PostboxLocationPage = new TorvarelTemplateType("PostboxLocationPage");
        public static TorvarelTemplateType PostboxPopupPage = new TorvarelTemplateType("PostboxPopupPage");
        public static TorvarelTemplateType PostcodeResultErrorPage = new TorvarelTemplateType("PostcodeResultErrorPage");
        public static TorvarelTemplateType PostcodeResultPage = new TorvarelTemplateType("PostcodeResultPage");
        public static TorvarelTemplateType ProofOfPostingPage = new TorvarelTemplateType("ProofOfPostingPage");
        public static TorvarelTemplateType ReceiptNamePage = new TorvarelTemplateType("ReceiptNamePage");
        public static TorvarelTemplateType RegistrationPage = new TorvarelTemplateType("RegistrationPage");
        public static TorvarelTemplateType RegistrationStartPage = new TorvarelTemplateType("RegistrationStartPage");
        public static TorvarelTemplateType RegistrationStepsPage = new TorvarelTemplateType("RegistrationStepsPage");
        public static TorvarelTemplateType RequestRefundPage = new TorvarelTemplateType("RequestRefundPage");
        /// <summary>
        /// SafeplacePage, SafeplaceTermsAndConditionsPage, UpdatedSafeplacePage and
        /// ValidSafeplacePage are four separate strings. Each spells "Safeplace" with a lower-case
        /// p.
        /// </summary>
        public static TorvarelTemplateType SafeplacePage = new TorvarelTemplateType("SafeplacePage");
        public static TorvarelTemplateType SafeplaceTermsAndConditionsPage = new TorvarelTemplateType("SafeplaceTermsAndConditionsPage");
        public static TorvarelTemplateType ScanABarcodePage = new TorvarelTemplateType("ScanABarcodePage");
        public static TorvarelTemplateType ScanItemBarcodePage = new TorvarelTemplateType("ScanItemBarcodePage");
        public static TorvarelTemplateType ScanYourBarcodedStampPage = new TorvarelTemplateType("ScanYourBarcodedStampPage");
        public static TorvarelTemplateType SendAnItemPage = new TorvarelTemplateType("SendAnItemPage");
        public static TorvarelTemplateType SendingOrReceivingMessagePage = new TorvarelTemplateType("SendingOrReceivingMessagePage");
        public static TorvarelTemplateType ServerErrorPage = new TorvarelTemplateType("ServerErrorPage");
        public static TorvarelTemplateType StampsPage = new TorvarelTemplateType("StampsPage");
        public static TorvarelTemplateType UpdatedCertificatePage = new TorvarelTemplateType("UpdatedCertificatePage");
        public static TorvarelTemplateType UpdatedSafeplacePage = new TorvarelTemplateType("UpdatedSafeplacePage");
        public static TorvarelTemplateType ValidSafeplacePage = new TorvarelTemplateType("ValidSafeplacePage");
        public static TorvarelTemplateType VerifyPostcodeErrorPage = new TorvarelTemplateType("VerifyPostcodeErrorPage");
        public static TorvarelTemplateType VerifyPostcodePage = new TorvarelTemplateType("VerifyPostcodePage");
        public static TorvarelTemplateType VideoMessageAddedPage = new TorvarelTemplateType("VideoMessageAddedPage");
        public static TorvarelTemplateType VideoMessagePage = new TorvarelTemplateType("VideoMessagePage");
        public static TorvarelTemplateType VideoPreviewPage = new TorvarelTemplateType("VideoPreviewPage");
        public static TorvarelTemplateType ViewLabelPage = new TorvarelTemplateType("ViewLabelPage");
        public static TorvarelTemplateType ViewQrCodePage = new TorvarelTemplateType("ViewQrCodePage");

        /// <summary>
        /// Name has only a getter, so the constructor is the only place it is set, and it cannot
        /// change afterwards. A null or blank value is still accepted. The breadcrumb and tree
        /// builders skip blank parts, so such a template would leave no trace in either path.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The constructor is public, so templates can also be created outside this list. Such an
        /// instance never equals a field above, even when its name matches.
        /// </summary>
        public TorvarelTemplateType(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            // Interpolating an instance therefore yields its Name. For example,
            // $"{TorvarelTemplateType.Login}" gives "LoginPage", and an instance with a null Name
            // interpolates as an empty string.
            return Name;
        }
    }
}
