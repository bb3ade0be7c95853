/*
 * A portrait menu screen that lists the app's secondary destinations and sends each tap to its own
 * screen. OnCreate inflates the layout, builds the toolbar and footer, and styles each row label
 * with its localized string. It then wires one click handler per row. Most handlers record a
 * tracking event through TorvarelHelper and then start the target activity with a slide
 * transition. Home instead reuses an existing instance, and logout asks for confirmation first.
 * The consent flow and LogUserOut are inherited members, not declared here.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Autofac;
using Library.SelveTor.Portable;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.General;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyConsumerCollections;
using SelveTor.Droid.JourneyRedelivery;
using SelveTor.Droid.JourneySendAnItem;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.JourneyServicesNearYou;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using SelveTor.Droid.Base;
using Library.SelveTor.Portable.Helpers;
using SelveTor.Droid.JourneyMyHistory;
using Library.SelveTor.Portable.Models.WebService;
using Newtonsoft.Json;
using SelveTor.Droid.JourneyLogin;
using Library.SelveTor.Portable.Interface;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Models.BLE;
using Color = Android.Graphics.Color;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Enums;

namespace SelveTor.Droid.Activities
{
    /// <summary>
    /// Orientation is locked to portrait. The soft keyboard starts hidden, and the window pans
    /// rather than resizes when the keyboard appears.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.StateHidden | SoftInput.AdjustPan)]
    public class MoreActivity : ConsentManagerActivity
    {
        /// <summary>
        /// All setup happens here and nothing is stored in fields, so the screen's behaviour lives
        /// entirely in the inflated views and the lambdas attached to them.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Android requires the base OnCreate call. Making it first lets the inherited setup
            // finish before this screen builds its views.
            base.OnCreate(savedInstanceState);

            // This must come before every FindViewById below. Without the inflated layout those
            // lookups return null, and the chained calls throw.
            SetContentView(Resource.Layout.MoreScreen);

            // The toolbar and footer objects are not kept. Whatever they do to the screen is done
            // by their constructors, which receive this activity.
            new CustomToolbar(this, StringResource.more);

            new Footer(this, FooterViewType.More);

            // Each row label gets its localized text and the Level3 size here. An id missing from
            // the layout would return null and fail during creation.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewHome), StringResource.home,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewTrackYourDelivery), StringResource.track_your_delivery,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewSendAnItemWorld), StringResource.send_an_item,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewBookARedelivery), StringResource.book_a_redelivery,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewServicesNearYou), StringResource.services_near_you,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewFindAPostcodeOrAddress), StringResource.find_a_postcode_or_address,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewMyPostageReceipts), StringResource.sending_history,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewMyCollection), StringResource.view_your_collections,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewRefundFormDownload), StringResource.refund_form_download, 
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewPreference), StringResource.change_consent_preferences,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewPrivacyNotice), StringResource.privacy_notice,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewTermsOfUse), StringResource.terms_of_use,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewAccessibility), StringResource.accessibility,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewHelp), StringResource.help,
                FontSizeType.Level3);

            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewLogout), StringResource.logout,
                FontSizeType.Level3);

            // The label is the localized prefix joined to the installed package's VersionName. The
            // 0 flag asks GetPackageInfo for no extra sections. This line uses Level2 rather than
            // Level3.
            FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.textViewVersion),
                StringResource.version_collon_space + PackageManager.GetPackageInfo(PackageName, 0).VersionName,
                FontSizeType.Level2);

            // Home is launched with a plain Intent, not through TransitionHelper, so it gets no
            // slide animation.
            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutHome).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.HomeEvent);
                var myIntent = new Intent(this, typeof(HomeMainMenuActivity));
                // With ClearTop and SingleTop, if Home is already in the task, every activity
                // above it, including this one, is finished. The existing Home then receives the
                // intent through OnNewIntent instead of being recreated. Otherwise a new Home is
                // started.
                myIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
                StartActivity(myIntent);
            };

            // From here on, rows open their screen through TransitionHelper with a left-right
            // slide, each after recording its own event.
            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutTrackAnItem).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.TrackYourItemEvent);
                TransitionHelper.StartActivity<TrackAnItemActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutSendAnItem).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.SendAnItemEvent);
                TransitionHelper.StartActivity<SendAnItemStep1Activity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutBookARedelivery).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.BookARedeliveryEvent);
                TransitionHelper.StartActivity<RedeliveryActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutServicesNearYou).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.ServicesNearYouEvent);
                TransitionHelper.StartActivity<ServicesNearYouActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutPostcodeAddress).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.FindAPostcodeOrAddressEvent);
                TransitionHelper.StartActivity<FindPostcodeAddressActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutMyPostageReceipts).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.MyPostageReceiptsEvent);
                TransitionHelper.StartActivity<MyHistoryActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            // Unlike the neighbouring rows, this handler records no tracking event before
            // navigating.
            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutMyCollection).Click += (a, c) =>
            {
                TransitionHelper.StartActivity<ConsumerCollectionsMyCollectionActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById <LinearLayoutSingleClick> (Resource.Id.LinearLayoutRefundFormDownload).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.RefundFormDownloadEvent);
                TransitionHelper.StartActivity<RefundFormDownloadActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutHelp).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.HelpEvent);
                TransitionHelper.StartActivity<HelpAndSupportActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutTermsOfUse).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.TermsAndConditionsEvent);
                TransitionHelper.StartActivity<TermsOfUseActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutAccessibility).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.AccessibilityEvent);
                TransitionHelper.StartActivity<AccessibilityActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            // This delegates to the inherited consent flow. No tracking event is recorded here
            // either.
            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutChangeConsentPreferences).Click += (a, c) =>
            {
                ChangeConsentPrefences();
            };

            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutPrivacyNotice).Click += (a, c) =>
            {
                TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.PrivacyNoticeEvent);
                TransitionHelper.StartActivity<PrivacyNoticeActivity>(this, animType: TransitionAnimationType.SlideLeftRight);
            };

            // Logout takes two steps: the tap only opens a dialog with no title and the logout
            // question as its message.
            FindViewById<LinearLayoutSingleClick>(Resource.Id.LinearLayoutLogout).Click += (a, c) =>
            {
                var dialogBuilder = AlertHelper.GetDialog(this,null, StringResource.are_you_sure_you_want_to_logout);
                // Tracking and LogUserOut run only from the positive button, in that order, so a
                // first tap alone never logs the user out.
                AlertHelper.SetPositiveButton(dialogBuilder, StringResource.logout, () =>
                {
                    TorvarelHelper.TrackEvent(Application, TorvarelViewType.More.LogoutEvent);
                    LogUserOut();
                });

                // Cancel gets a null callback, so choosing it triggers nothing in this class and
                // leaves the user logged in.
                AlertHelper.SetNegativeButton(dialogBuilder, StringResource.cancel, null);
                AlertHelper.Show(this, dialogBuilder);
            };
        }

        /// <summary>
        /// This overrides the base property so this screen reports itself as TorvarelViewType.More.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.More;
    }
}
