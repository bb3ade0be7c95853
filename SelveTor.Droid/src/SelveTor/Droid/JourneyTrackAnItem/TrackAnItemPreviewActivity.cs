using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.JourneyTrackAnItem
{
    /// <summary>
    /// "Show me how it works" for tracking, shown to a signed-in user the first time the tracking
    /// screen opens: a few pages swiped or stepped through with Next, closed with Get started or
    /// Close.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class TrackAnItemPreviewActivity : BaseActivity
    {
        /// <summary>
        /// One entry per page. Its length sets the page count, the dots, the last-page test and the
        /// holder chosen for each page.
        /// </summary>
        private static readonly (string Title, string Message, int Image)[] Pages =
        {
            (StringResource.track_your_delivery, StringResource.onboarding_track_up_to, Resource.Drawable.icn_track_steps_delivered),
            (StringResource.recently_tracked, StringResource.onboarding_from_disptach_to_doorstep, Resource.Drawable.icn_parcel_default),
            (StringResource.personalised_tracking, StringResource.onboarding_have_your_item, Resource.Drawable.icn_selvetor_logo)
        };

        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.TrackAnItem;

        private ViewPager2 viewPager;
        private PageControl pageControl;
        private ButtonSecondaryOnDark buttonNext;
        private ButtonPrimaryOnDark buttonStart;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ProofOfPostageLayout);

            var buttonClose = FindViewById<ButtonNoBackground>(Resource.Id.btnClose);
            buttonClose.Text = StringResource.close;
            buttonClose.SetTextColor(ColorHelper.RedHexD40918);
            buttonClose.Click += (sender, e) => Finish();

            viewPager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            viewPager.Orientation = ViewPager2.OrientationHorizontal;
            viewPager.Adapter = new PreviewAdapter();
            viewPager.RegisterOnPageChangeCallback(new PageChangeCallback(this));

            pageControl = FindViewById<PageControl>(Resource.Id.pageControl);
            pageControl.Pages = Pages.Length;
            pageControl.CurrentPage = 0;
            pageControl.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            // Both tints are white, so the current dot stands out only by its drawable.
            pageControl.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pageControl.normal_dot = Resource.Drawable.ic_inactive_dot;
            pageControl.selected_dot = Resource.Drawable.ic_active_dot;

            buttonNext = FindViewById<ButtonSecondaryOnDark>(Resource.Id.btnNext);
            buttonNext.Text = StringResource.next;
            // Clamped to the last page, so Next can never step past the end.
            buttonNext.Click += (sender, e) => viewPager.SetCurrentItem(Math.Min(viewPager.CurrentItem + 1, Pages.Length - 1), true);

            buttonStart = FindViewById<ButtonPrimaryOnDark>(Resource.Id.btn_start);
            buttonStart.Text = StringResource.get_started;
            buttonStart.Click += (sender, e) => Finish();

            // Sets the buttons for the first page before any page change is reported.
            UpdatePageControl(0);
        }

        /// <summary>
        /// On the last page Next is swapped for Get started; on every other page, the other way
        /// round.
        /// </summary>
        private void UpdatePageControl(int index)
        {
            pageControl.CurrentPage = index;
            bool lastPage = index == Pages.Length - 1;
            buttonNext.Visibility = lastPage ? ViewStates.Gone : ViewStates.Visible;
            buttonStart.Visibility = lastPage ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// One page per entry of Pages; the first, middle and last pages have their own holder.
        /// </summary>
        private class PreviewAdapter : RecyclerView.Adapter
        {
            public override int ItemCount => Pages.Length;

            /// <summary>
            /// The types match the holders below. With three pages, positions 0, 1 and 2 give types
            /// 1, 3 and 4; a single page would give type 1.
            /// </summary>
            public override int GetItemViewType(int position) => position == 0 ? 1 : position == Pages.Length - 1 ? 4 : 3;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                // Every holder inflates the same layout; they differ only in their class.
                var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.track_an_item_preview_page, parent, false);

                return viewType switch
                {
                    1 => new TrackAnItemPreviewLayoutOneViewHolder(view),
                    4 => new TrackAnItemPreviewLayoutFourViewHolder(view),
                    _ => new TrackAnItemPreviewLayoutThreeViewHolder(view)
                };
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var page = Pages[position];
                var context = holder.ItemView.Context;

                // Each holder's title, message and image go through the same Bind; a holder of any
                // other type is left unbound.
                switch (holder)
                {
                    case TrackAnItemPreviewLayoutOneViewHolder one:
                        Bind(context, one.Title, one.Message, one.ImageView, page);
                        break;
                    case TrackAnItemPreviewLayoutThreeViewHolder three:
                        Bind(context, three.Title, three.Message, three.ImageView, page);
                        break;
                    case TrackAnItemPreviewLayoutFourViewHolder four:
                        Bind(context, four.Title, four.Message, four.ImageView, page);
                        break;
                }
            }

            private static void Bind(Android.Content.Context context, TextviewPrimary title, TextviewPrimary message, Android.Widget.ImageView image, (string Title, string Message, int Image) page)
            {
                FontHelper.SetStyle(context, title, page.Title, FontSizeType.XLarge, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);
                FontHelper.SetStyle(context, message, page.Message, FontSizeType.Large, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
                image.SetImageResource(page.Image);
            }
        }

        private class PageChangeCallback : ViewPager2.OnPageChangeCallback
        {
            /// <summary>
            /// Held weakly so the callback registered with the pager does not keep the activity
            /// alive; once the activity is gone, page changes are ignored.
            /// </summary>
            private readonly WeakReference<TrackAnItemPreviewActivity> parentReference;

            public PageChangeCallback(TrackAnItemPreviewActivity parent)
            {
                parentReference = new WeakReference<TrackAnItemPreviewActivity>(parent);
            }

            public override void OnPageSelected(int position)
            {
                base.OnPageSelected(position);
                if (parentReference.TryGetTarget(out var parent))
                {
                    parent.UpdatePageControl(position);
                }
            }
        }
    }
}
