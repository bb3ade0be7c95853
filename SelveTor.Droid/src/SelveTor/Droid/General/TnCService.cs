/*
 * Gates navigation behind agreement to the terms of use and the privacy notice. A subclass
 * supplies NavigateForward and can override which view and event are tracked; callers invoke
 * CheckAgreedTnC. CheckAgreedTnC proceeds directly when two stored preference flags and a cache
 * flag all say the user agreed. Otherwise it shows a dialog whose links open the two documents and
 * whose Continue button runs OnTnCAgreed. Agreeing stores all three flags, then either follows a
 * pending app link through StartActivityFromLink or calls NavigateForward.
 */
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyAnonymous;
using SelveTor.Droid.JourneyTrackAnItem;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using Android.Content;
using SelveTor.Droid.Base;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.Registration.ViewModels;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.JourneyAnonymous;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Shared.Registration;
using Library.SelveTor.Portable.Utils.MonkeyCache;

namespace SelveTor.Droid.General
{
    public abstract class TnCService
    {
        /// <summary>
        /// The host activity serves as the context for preferences, tracking, dialogs and every
        /// navigation started here.
        /// </summary>
        protected readonly BaseActivity Activity;

        public TnCService(BaseActivity activity)
        {
            Activity = activity;
        }

        public virtual TorvarelViewType GetOnShowDialogView()
        {
            return TorvarelViewType.TermsOfUseDialog;
        }
        public virtual TorvarelEventType GetOnAgreedTnCEvent()
        {
            // This event is tracked both when the stored agreement lets navigation skip the dialog
            // and when the user presses Continue.
            return TorvarelViewType.TermsOfUseDialog.ContinueEvent;
        }

        public abstract void NavigateForward();

        /// <summary>
        /// Navigation goes straight through only when both the terms and the privacy policy flags
        /// are stored and neither hosted page has changed since the user agreed; otherwise the
        /// dialog is shown again.
        /// </summary>
        public void CheckAgreedTnC()
        {
            // The conditions short-circuit, so the cache check runs only when both preference
            // flags are set.
            if (PreferencesHelper.GetAgreedTnC(Activity) && PreferencesHelper.GetAgreedPrivacyPolicy(Activity)
                && MonkeyCacheRmHostedHtmlResource.GetAgreedTermsOfUseAndPrivacyNotice(HttpClientHelper.Instance))
            {
                TorvarelHelper.TrackEvent(Activity.Application, GetOnAgreedTnCEvent(), null);
                NavigateForward();
            }
            else
            {
                TorvarelHelper.TrackView(Activity.Application, GetOnShowDialogView(), null);
                // Both link labels appear verbatim in this message, and each one is passed to
                // HyperlinkHelper together with the method to run when it is tapped.
                string privacyPolicyMsg = $"{StringResource.by_continuing_you_agree_to_our}" + "\n" + $"{StringResource.app_terms_of_use} and {StringResource.privacy_policy}";
                // dismissOnTouchOutside is false, so a touch outside does not close the dialog and
                // the user answers with a button.
                TooltipDialog tncDialog = new TooltipDialog(
                    activity: Activity,
                    titleString: StringResource.app_terms_of_use,
                    contentString: privacyPolicyMsg,
                    contentSpanned: HyperlinkHelper.Create(privacyPolicyMsg, StringResource.app_terms_of_use, ShowTnC, StringResource.privacy_policy, ShowPrivacyNotice),
                    showScrolledToTheBottom: false,
                    dismissOnTouchOutside: false,
                    customTitle: null,
                    dismissClicked: null);
                tncDialog.AddPositiveButton(Activity, StringResource.continue_, OnTnCAgreed);
                // Cancel only records the event: nothing is stored and nothing navigates, so the
                // next CheckAgreedTnC shows the dialog again.
                tncDialog.AddNegativeButton(Activity, StringResource.cancel, () => TorvarelHelper.TrackEvent(Activity.Application, TorvarelViewType.TermsOfUseDialog.CancelEvent, null));
                tncDialog.Show();
            }
        }

        void ShowTnC()
        {
            TorvarelHelper.TrackEvent(Activity.Application, TorvarelViewType.TermsOfUseDialog.AppTermsOfUseEvent, null);

            TransitionHelper.StartActivity<TermsOfUseActivity>(Activity,
                FooterViewType.None,
                TransitionAnimationType.SlideUpDown);
        }

        void ShowPrivacyNotice()
        {
            TorvarelHelper.TrackEvent(Activity.Application, TorvarelViewType.TermsOfUseDialog.PrivacyPolicyEvent, null);

            TransitionHelper.StartActivity<PrivacyNoticeActivity>(Activity,
                FooterViewType.None,
                TransitionAnimationType.SlideUpDown);
        }

        void OnTnCAgreed()
        {
            TorvarelHelper.TrackEvent(Activity.Application, GetOnAgreedTnCEvent(), null);
            // These three flags are exactly what CheckAgreedTnC reads, so later calls skip the
            // dialog until one of those checks fails.
            PreferencesHelper.SetAgreedTnC(Activity);
            PreferencesHelper.SetAgreedPrivacyPolicy(Activity);
            MonkeyCacheRmHostedHtmlResource.SetAgreedTermsOfUseAndPrivacyNotice();

            // A pending app link takes priority over the subclass's forward navigation.
            if (AppLinkManager.HasData())
            {
                StartActivityFromLink(AppLinkManager.ReferenceData);
            }
            else
            {
                NavigateForward();
            }
        }

        void StartActivityFromLink(AppLinkReferenceData referenceData)
        {
            switch (referenceData.ActivityType)
            {
                case ActivityType.TrackItemActivity:
                    // The link data is cleared before the screen starts; the other branches leave
                    // it in place.
                    AppLinkManager.ClearData();
                    Intent trackAnItemIntent = new Intent(Activity, typeof(AnonTrackAnItemActivity));
                    // The tracking id travels as the tracking_number extra of the intent.
                    trackAnItemIntent.PutExtra("tracking_number", referenceData.TrackingId);
                    TransitionHelper.StartActivity(Activity, trackAnItemIntent, FooterViewType.None, TransitionAnimationType.None);
                    break;

                case ActivityType.DeliveryPreferences:
                    // This shows a login-or-register prompt with an empty callback instead of
                    // opening a screen.
                    Activity.ShowLoginRegisterDialog(
                        StringResource.set_delivery_preferences_title,
                        StringResource.it_looks_like_youve_followed_a_link_,
                        () => { },
                        false,
                        StringResource.account_manage_account,
                        StringResource.address_and_delivery_preferences
                    );
                    break;

                default:
                    // Any other link type falls back to the guest main menu.
                    TransitionHelper.StartActivity<GuestMainMenuActivity>(Activity, FooterViewType.None, TransitionAnimationType.None);
                    break;
            }
        }
    }
}
