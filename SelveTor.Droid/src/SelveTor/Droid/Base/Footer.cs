using Android.Graphics;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Encryption;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.JourneyAnonymous;
using SelveTor.Droid.JourneySendAnItem;
using SelveTor.Droid.JourneyServicesNearYou;
using SelveTor.Droid.JourneyTrackAnItem;

namespace SelveTor.Droid.Base
{
    /// <summary>
    /// The tab bar at the bottom of a screen: Home, Track an item, Send an item, Find (services
    /// near you) and More. The tab of the screen's own footer type is marked selected and does
    /// nothing when tapped; None hides the bar.
    /// </summary>
    public class Footer
    {
        private readonly Activity activity;
        private readonly FooterViewType footerViewType;
        private readonly IExecuteHold navigateAwayHold;
        private readonly View footerRoot;

        public Footer(Activity activity)
            : this(activity, (activity as BaseActivity)?.thisViewType ?? FooterViewType.None)
        {
        }

        /// <summary>
        /// navigateAwayHold, when given, is asked before any tab leaves the screen; the tab
        /// navigates once the hold is released.
        /// </summary>
        public Footer(Activity activity, FooterViewType footerViewType, IExecuteHold navigateAwayHold = null)
        {
            this.activity = activity;
            this.footerViewType = footerViewType;
            this.navigateAwayHold = navigateAwayHold;

            // A layout may hold the bar itself; otherwise it is added below the screen's content.
            footerRoot = activity.FindViewById(Resource.Id.footer_root);
            if (footerRoot == null)
            {
                footerRoot = activity.LayoutInflater.Inflate(Resource.Layout.footer, null);
                activity.AddContentView(footerRoot, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            }

            if (footerViewType == FooterViewType.None)
            {
                footerRoot.Visibility = ViewStates.Gone;
                return;
            }

            SetUpTab(Resource.Id.footer_home, StringResource.home, FooterViewType.Home, OpenHome);
            SetUpTab(Resource.Id.footer_track_an_item, StringResource.track_an_item, FooterViewType.TrackAnItem, OpenTrackAnItem);
            SetUpTab(Resource.Id.footer_send_an_item, StringResource.send_an_item, FooterViewType.SendAnItem, OpenSendAnItem);
            SetUpTab(Resource.Id.footer_find_an_item, StringResource.services_near_you, FooterViewType.FindAnItem,
                () => TransitionHelper.StartActivityClearSingleTop<ServicesNearYouActivity>(activity, FooterViewType.FindAnItem, TransitionAnimationType.None));
            SetUpTab(Resource.Id.footer_more, StringResource.more, FooterViewType.More,
                () => TransitionHelper.StartActivityClearSingleTop<MoreActivity>(activity, FooterViewType.More, TransitionAnimationType.None));
        }

        private void SetUpTab(int id, string title, FooterViewType tabType, Action openTab)
        {
            var tab = activity.FindViewById<TextView>(id);
            if (tab == null)
            {
                return;
            }

            bool selected = tabType == footerViewType;

            tab.Text = title;
            tab.Selected = selected;
            tab.SetTextColor(selected ? Library.SelveTor.Shared.Helper.ColorHelper.RedHexD40918 : Library.SelveTor.Shared.Helper.ColorHelper.BlackHex2A2A2D);
            tab.ContentDescription = selected ? $"{title} {AccessibilityResource.selected}" : title;

            if (selected)
            {
                return;
            }

            tab.Click += (s, e) => LeaveScreen(openTab);
        }

        private void LeaveScreen(Action openTab)
        {
            if (navigateAwayHold != null)
            {
                navigateAwayHold.ReleaseHandler = (s, e) => openTab();
                navigateAwayHold.HoldAction?.Invoke();
                return;
            }

            if (activity is BaseActivity baseActivity)
            {
                baseActivity.NavigateAway(openTab);
                return;
            }

            openTab();
        }

        private void OpenHome()
        {
            if (LoginTokenHelper.IsAnonymousUser)
            {
                TransitionHelper.StartActivityClearSingleTop<GuestMainMenuActivity>(activity, FooterViewType.Home, TransitionAnimationType.None);
            }
            else
            {
                TransitionHelper.StartActivityClearSingleTop<HomeMainMenuActivity>(activity, FooterViewType.Home, TransitionAnimationType.None);
            }
        }

        /// <summary>
        /// The native journey's requests carry the user's token, so a guest sends through the web
        /// journey, as the guest home's card does.
        /// </summary>
        private void OpenSendAnItem()
        {
            if (LoginTokenHelper.IsAnonymousUser)
            {
                activity.CreateInternalJourneyAction(FooterViewType.SendAnItem, JourneyType.HybridSendAnItem)?.Invoke();
                return;
            }

            TransitionHelper.StartActivityClearSingleTop<SendAnItemStep1Activity>(activity, FooterViewType.SendAnItem, TransitionAnimationType.None);
        }

        /// <summary>
        /// Guests agree to the terms first and get the guest tracking screen.
        /// </summary>
        private void OpenTrackAnItem()
        {
            if (LoginTokenHelper.IsAnonymousUser && activity is BaseActivity baseActivity)
            {
                new AnonTnCService(baseActivity, () =>
                {
                    TransitionHelper.StartActivityClearSingleTop<AnonTrackAnItemActivity>(activity, FooterViewType.TrackAnItem, TransitionAnimationType.None);
                }).CheckAgreedTnC();
                return;
            }

            TransitionHelper.StartActivityClearSingleTop<TrackAnItemActivity>(activity, FooterViewType.TrackAnItem, TransitionAnimationType.None);
        }
    }
}
