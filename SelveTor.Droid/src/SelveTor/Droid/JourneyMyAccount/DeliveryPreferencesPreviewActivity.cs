using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Models;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// Explains delivery preferences in a few pages; the last page goes on to set them, which
    /// needs an account.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeliveryPreferencesPreviewActivity : BaseActivity
    {
        private List<OnboardingModel> pages;
        private ViewPager2 viewpager;
        private PageControl pagecontrol;
        private ButtonSecondaryOnDark btnNext;
        private ButtonPrimaryOnDark btnStart;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_delivery_preferences_preview);

            // The last page is at position Count - 1, which is 1 with these two pages.
            pages = new List<OnboardingModel>
            {
                new OnboardingModel { Title = StringResource.tell_us_your_delivery_preferences, Message = StringResource.you_read_that_right_android, ImageLarge = Resource.Drawable.icn_track_steps_left_with_neighbour },
                new OnboardingModel { Title = StringResource.view_delivery_preferences_title, Message = StringResource.onboarding_have_your_item, ImageLarge = Resource.Drawable.icn_track_steps_delivered }
            };

            var btnClose = FindViewById<ButtonNoBackground>(Resource.Id.btnClose);
            btnClose.Text = StringResource.close;
            btnClose.Click += (s, e) => Finish();

            viewpager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            viewpager.Orientation = ViewPager2.OrientationHorizontal;
            viewpager.Adapter = new PreviewAdapter(this, pages);
            // Swipes are reported through this callback. The buttons below only handle taps.
            viewpager.RegisterOnPageChangeCallback(new DeliveryPreferencesPreviewPagerCallback(this));

            pagecontrol = FindViewById<PageControl>(Resource.Id.pageControl);
            pagecontrol.Pages = pages.Count;
            // Both tints are white, so only the dot drawables below tell the current page apart.
            pagecontrol.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.normal_dot = Resource.Drawable.ic_inactive_dot;
            pagecontrol.selected_dot = Resource.Drawable.ic_active_dot;
            pagecontrol.CurrentPage = 0;

            btnNext = FindViewById<ButtonSecondaryOnDark>(Resource.Id.btnNext);
            btnNext.Text = StringResource.next;
            btnNext.Click += (s, e) =>
            {
                // Next is hidden on the last page, so a tap never asks for a page past it.
                // ViewPager2 updates CurrentItem straight away, even while the scroll animates, so
                // the buttons match the new page.
                viewpager.SetCurrentItem(viewpager.CurrentItem + 1, true);
                UpdatePageButtons(viewpager.CurrentItem);
            };

            btnStart = FindViewById<ButtonPrimaryOnDark>(Resource.Id.btn_start);
            btnStart.Text = StringResource.set_delivery_preferences_title;
            // The first action opens the addresses and closes the preview. The second does
            // nothing, so the preview stays open.
            btnStart.Click += (s, e) => CheckIfShouldShowLoginRegisterDialog(
                () =>
                {
                    TransitionHelper.StartActivity<MyAccountAddressActivity>(this, thisViewType, TransitionAnimationType.SlideLeftRight);
                    Finish();
                },
                () => { },
                true);

            // The buttons start out set for the first page. With a single page, the start button
            // would show from the beginning.
            UpdatePageButtons(0);
        }

        /// <summary>
        /// The last page swaps Next for setting the preferences.
        /// </summary>
        private void UpdatePageButtons(int position)
        {
            // This keeps the dots in step with the page given.
            pagecontrol.CurrentPage = position;
            // For example, with two pages, position 1 shows the start button and hides Next.
            bool lastPage = position == pages.Count - 1;
            btnNext.Visibility = lastPage ? ViewStates.Gone : ViewStates.Visible;
            btnStart.Visibility = lastPage ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// One page for each explanation.
        /// </summary>
        private class PreviewAdapter : RecyclerView.Adapter
        {
            /// <summary>
            /// The activity is needed to set the fonts on each page.
            /// </summary>
            private readonly Activity activity;
            private readonly List<OnboardingModel> pages;

            public PreviewAdapter(Activity activity, List<OnboardingModel> pages)
            {
                this.activity = activity;
                this.pages = pages;
            }

            public override int ItemCount => pages.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                return new DeliveryPreferencesPreviewLayoutOneViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.delivery_preferences_preview_page, parent, false));
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                if (holder is DeliveryPreferencesPreviewLayoutOneViewHolder page)
                {
                    var item = pages[position];
                    FontHelper.SetStyle(activity, page.Title, item.Title, FontSizeType.Size26, FontFaceType.Medium, ColorHelper.WhiteHexFFFFFF);
                    FontHelper.SetStyle(activity, page.Message, item.Message, FontSizeType.Size14, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
                    // The second message line is never used on these pages.
                    page.Message2.Visibility = ViewStates.Gone;
                    page.ImageView.SetImageResource(item.ImageLarge);
                    // Both halves get the same red, so each page reads as one block of colour.
                    page.LinearLayoutTop.SetBackgroundColor(ColorHelper.RedHexD40918);
                    page.LinearLayoutBottom.SetBackgroundColor(ColorHelper.RedHexD40918);
                }
            }
        }
    }
}
