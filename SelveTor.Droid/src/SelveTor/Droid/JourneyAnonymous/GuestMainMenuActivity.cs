using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Models;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyAnonymous
{
    /// <summary>
    /// The guest home: a card for each journey a guest can use, and log in or register. The first
    /// visit after installing or updating shows the onboarding carousel over it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class GuestMainMenuActivity : BaseActivity, IGuestMainMenu
    {
        /// <summary>
        /// The order here is the order shown. RowClicked reads a card by position, then picks its
        /// journey by Title.
        /// </summary>
        private List<OnboardingModel> cards;

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.Home;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_guest_main_menu);

            new CustomToolbar(this, StringResource.home, noBack: true);
            footer = new Footer(this, FooterViewType.Home);

            // Each Title must be one of the strings RowClicked compares against. Any other title
            // falls through to tracking.
            cards = new List<OnboardingModel>
            {
                new OnboardingModel { Title = StringResource.personalised_tracking, Image = Resource.Drawable.personalised_tracking_image, TextColor = ColorHelper.WhiteHexFFFFFF, BackgroundColor = ColorHelper.RedHexD40918 },
                new OnboardingModel { Title = StringResource.send_all_your_items, Image = Resource.Drawable.sendanitem_greycopy12x, TextColor = ColorHelper.BlackHex2A2A2D, BackgroundColor = ColorHelper.YellowHexFDDA24 },
                new OnboardingModel { Title = StringResource.arrange_a_parcel_collection, Image = Resource.Drawable.card_redelivery, TextColor = ColorHelper.BlackHex2A2A2D, BackgroundColor = ColorHelper.OffWhiteHexF7F7F7 },
                new OnboardingModel { Title = StringResource.find_local_selvetor_, Image = Resource.Drawable.local_post_office_access, TextColor = ColorHelper.WhiteHexFFFFFF, BackgroundColor = ColorHelper.DarkRedHexB50F13 },
                new OnboardingModel { Title = StringResource.tell_us_your_delivery_preferences, Image = Resource.Drawable.icn_track_steps_left_with_neighbour, TextColor = ColorHelper.BlackHex2A2A2D, BackgroundColor = ColorHelper.TintRedHexF8E7E7 }
            };

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view_guest_cards);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The activity implements IGuestMainMenu. RowClicked below maps a tapped position back
            // to this list.
            recyclerView.SetAdapter(new GuestMenuHorizontalCardViewAdapter(cards, this, this));

            AdvertCarouselAdapter.Show(this, FindViewById<RecyclerView>(Resource.Id.recycler_view_carousel));
            new ServiceMessageBanner(this).Show(InformationMessagePageIds.Home);

            var logIn = FindViewById<ButtonPrimary>(Resource.Id.btn_log_in);
            logIn.Text = StringResource.log_in;
            logIn.Click += (s, e) => new LoginTnCService(this).CheckAgreedTnC();

            var register = FindViewById<ButtonSecondary>(Resource.Id.btn_register);
            register.Text = StringResource.register_now;
            register.Click += (s, e) => new RegisterTnCService(this).CheckAgreedTnC();

            // This page is built first, so closing the carousel lands on a ready home page.
            if (OnboardingHelper.ShouldGuestShow(this))
            {
                TransitionHelper.StartActivity<GuestModalActivity>(this, FooterViewType.None, TransitionAnimationType.SlideUpDown);
            }
        }

        /// <summary>
        /// Each card opens its journey the way a promotion link to it would; delivery preferences
        /// need an account, so the guest is asked to log in or register.
        /// </summary>
        public void RowClicked(int position, string title = null)
        {
            // The modulo keeps any position inside the five cards. For example, position 7 gives 7
            // % 5 = 2, the collection card. The list is never empty here, so the division cannot
            // be by zero.
            var card = cards[position % cards.Count];

            // Matched by title text, so this must stay the same string used for the card.
            if (card.Title == StringResource.tell_us_your_delivery_preferences)
            {
                ShowLoginRegisterDialog(StringResource.set_delivery_preferences_title, StringResource.it_looks_like_youve_followed_a_link_, () => { }, false,
                    StringResource.account_manage_account, StringResource.address_and_delivery_preferences);
                return;
            }

            // A card none of the branches below match, such as personalised tracking, opens
            // tracking.
            JourneyType journeyType = JourneyType.TrackAnItem;
            if (card.Title == StringResource.send_all_your_items)
            {
                journeyType = JourneyType.HybridSendAnItem;
            }
            else if (card.Title == StringResource.arrange_a_parcel_collection)
            {
                journeyType = JourneyType.HybridConsumerCollections;
            }
            else if (card.Title == StringResource.find_local_selvetor_)
            {
                journeyType = JourneyType.FindLocation;
            }

            // With no action for the journey the tap does nothing.
            InternalJourneyLink.CreateInternalJourneyAction(this, FooterViewType.Home, journeyType, card.Title)?.Invoke();
        }
    }
}
