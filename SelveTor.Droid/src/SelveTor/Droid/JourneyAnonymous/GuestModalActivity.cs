using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Models;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Interface;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyAnonymous
{
    /// <summary>
    /// The onboarding carousel shown to a guest: a page for each thing the app does. Skip or Get
    /// started closes it.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class GuestModalActivity : BaseActivity, IGuestModalPagerCallback
    {
        /// <summary>
        /// The ViewPager position indexes this list directly, in UpdatePageControl as well.
        /// </summary>
        private List<OnboardingModel> carouselData;
        private ViewPager2 viewpager;
        private PageControl pagecontrol;
        private ButtonSecondaryOnDark btnNext;
        private ButtonPrimaryOnDark btnStart;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_guest_modal);

            // Each page carries its own Torvarel view, tracked whenever that page becomes current.
            // There are four pages, so positions run 0 to 3.
            carouselData = new List<OnboardingModel>
            {
                new OnboardingModel { Title = StringResource.personalised_tracking, Message = StringResource.onboarding_track_up_to, ImageLarge = Resource.Drawable.image_personal_tracking, BackgroundColor = ColorHelper.RedHexD40918, TorvarelType = TorvarelViewType.Onboarding_2_TrackYourDelivery },
                new OnboardingModel { Title = StringResource.send_all_your_items, Message = StringResource.onboarding_from_disptach_to_doorstep, ImageLarge = Resource.Drawable.sendanitem_greycopy12x, BackgroundColor = ColorHelper.DarkRedHexB50F13, TorvarelType = TorvarelViewType.Onboarding_3_SendAnItem },
                new OnboardingModel { Title = StringResource.find_local_selvetor_, Message = StringResource.onboarding_not_sure_of_a_full, ImageLarge = Resource.Drawable.local_post_office_access, BackgroundColor = ColorHelper.WarmRedHexB70D12, TorvarelType = TorvarelViewType.Onboarding_4_FindAddressesAndServices },
                new OnboardingModel { Title = StringResource.tell_us_your_delivery_preferences, Message = StringResource.you_read_that_right_android, ImageLarge = Resource.Drawable.icn_track_steps_left_with_neighbour, BackgroundColor = ColorHelper.DarkRedHex6D1015, TorvarelType = TorvarelViewType.Onboarding_5_MainLanding }
            };

            var btnClose = FindViewById<ButtonNoBackground>(Resource.Id.btnClose);
            btnClose.Text = StringResource.skip;
            // Skip only closes the carousel, returning to the screen below it.
            btnClose.Click += (s, e) => Finish();

            viewpager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            viewpager.Orientation = ViewPager2.OrientationHorizontal;
            viewpager.Adapter = new GuestModalAdapter(carouselData, this);
            viewpager.RegisterOnPageChangeCallback(new GuestModalPagerCallback(this));

            pagecontrol = FindViewById<PageControl>(Resource.Id.pageControl);
            // One dot per page, so the dots follow the list's length.
            pagecontrol.Pages = carouselData.Count;
            pagecontrol.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.normal_dot = Resource.Drawable.ic_inactive_dot;
            pagecontrol.selected_dot = Resource.Drawable.ic_active_dot;
            pagecontrol.CurrentPage = 0;

            btnNext = FindViewById<ButtonSecondaryOnDark>(Resource.Id.btnNext);
            btnNext.Text = StringResource.next;
            // Next is hidden on the last page, so this never asks for a page past the end.
            btnNext.Click += (s, e) => viewpager.SetCurrentItem(viewpager.CurrentItem + 1, true);

            btnStart = FindViewById<ButtonPrimaryOnDark>(Resource.Id.btn_start);
            btnStart.Text = StringResource.get_started;
            btnStart.Click += (s, e) => Finish();

            // The first page is set up by hand. This fixes which button shows at the start and
            // tracks page 0.
            UpdatePageControl(0);
        }

        /// <summary>
        /// The last page swaps Next for Get started.
        /// </summary>
        public void UpdatePageControl(int position)
        {
            pagecontrol.CurrentPage = position;
            // With four pages, only position 3 counts as last.
            bool lastPage = position == carouselData.Count - 1;
            btnNext.Visibility = lastPage ? ViewStates.Gone : ViewStates.Visible;
            btnStart.Visibility = lastPage ? ViewStates.Visible : ViewStates.Gone;

            // The position must lie within carouselData. Coming back to a page tracks it again.
            TorvarelHelper.TrackView(Application, carouselData[position].TorvarelType);
        }
    }
}
