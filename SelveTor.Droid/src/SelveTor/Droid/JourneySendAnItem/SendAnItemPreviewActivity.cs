using System;
using System.Collections.Generic;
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
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneySendAnItem
{
    /// <summary>
    /// How sending an item works, one page per stage: buy the postage, print the label, drop the
    /// item off, keep the proof of postage. Start on the last page begins sending.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SendAnItemPreviewActivity : BaseActivity
    {
        /// <summary>
        /// The list order is the page order. A pager position indexes it directly, and its count
        /// sets the pager's item count, the number of dots and which page is last.
        /// </summary>
        private static readonly List<(string Title, string Message, TorvarelViewType View)> Pages = new List<(string, string, TorvarelViewType)>
        {
            (StringResource.buy_postage_in_minutes, StringResource.buy_postage_then_print_your_, TorvarelViewType.SendAnItem_HowItWorksInfo_BuyPostage),
            (StringResource.download_and_print_your_label, StringResource.if_you_buy_and_print_label_, TorvarelViewType.SendAnItem_HowItWorksInfo_DownloadAndPrint),
            (StringResource.find_your_nearest_dropoff_location, StringResource.if_you_are_dropping_off_your_, TorvarelViewType.SendAnItem_HowItWorksInfo_FindDropOffLocation),
            (StringResource.proof_of_postage, StringResource.digital_proof_of_postage_is_, TorvarelViewType.SendAnItem_HowItWorksInfo_ProofOfPostage)
        };

        private ViewPager2 viewpager;
        private PageControl pagecontrol;
        private ButtonSecondaryOnDark btnNext;
        private ButtonPrimaryOnDark btnStart;
        /// <summary>
        /// Starts at -1, which no position equals, so the first page shown is always reported.
        /// </summary>
        private int trackedPage = -1;

        /// <summary>
        /// Nothing is reported on render; each page is reported by UpdatePageControl instead.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_send_an_item_preview);

            var btnClose = FindViewById<ButtonNoBackground>(Resource.Id.btnClose);
            btnClose.Text = StringResource.close;
            btnClose.Click += (sender, e) => Finish();

            viewpager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            viewpager.Orientation = ViewPager2.OrientationHorizontal;
            viewpager.Adapter = new PreviewAdapter();
            viewpager.RegisterOnPageChangeCallback(new SendAnItemPreviewPagerCallback(this));

            pagecontrol = FindViewById<PageControl>(Resource.Id.pageControl);
            pagecontrol.Pages = Pages.Count;
            pagecontrol.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.normal_dot = Resource.Drawable.ic_inactive_dot;
            pagecontrol.selected_dot = Resource.Drawable.ic_active_dot;

            btnNext = FindViewById<ButtonSecondaryOnDark>(Resource.Id.btnNext);
            btnNext.Text = StringResource.next;
            // Clamped so Next never moves past the last page, at index Pages.Count - 1.
            btnNext.Click += (sender, e) => viewpager.SetCurrentItem(Math.Min(viewpager.CurrentItem + 1, Pages.Count - 1), true);

            btnStart = FindViewById<ButtonPrimaryOnDark>(Resource.Id.btn_start);
            btnStart.Text = StringResource.get_started;
            btnStart.Click += StartClick;

            // Run once for page 0 so the dots, the buttons and the first report are in place
            // before any swipe. A second call for position 0 is not reported again.
            UpdatePageControl(0);
        }

        /// <summary>
        /// Called as the pages move: the dots follow, Start replaces Next on the last page, and
        /// each page is reported once when it is reached.
        /// </summary>
        public void UpdatePageControl(int position)
        {
            pagecontrol.CurrentPage = position;
            btnNext.Visibility = position == Pages.Count - 1 ? ViewStates.Gone : ViewStates.Visible;
            btnStart.Visibility = position == Pages.Count - 1 ? ViewStates.Visible : ViewStates.Gone;

            // Only the last reported position is kept. Repeated calls for one page report it once,
            // but going back to an earlier page reports it again.
            if (position != trackedPage)
            {
                trackedPage = position;
                // position must lie from 0 to Pages.Count - 1; anything else throws here.
                TorvarelHelper.TrackView(Application, Pages[position].View);
            }
        }

        private void StartClick(object sender, EventArgs e)
        {
            TransitionHelper.StartActivity<SendAnItemStep1Activity>(this, thisViewType);
            // Finished after starting step 1, so Back from step 1 does not return to these pages.
            Finish();
        }

        private class PreviewAdapter : RecyclerView.Adapter
        {
            public override int ItemCount => Pages.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                // Inflated against the parent without attaching, so the page keeps its layout
                // parameters and the pager adds it itself.
                return new SendAnItemPreviewLayoutOneViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.view_send_an_item_preview_item, parent, false));
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                var previewHolder = (SendAnItemPreviewLayoutOneViewHolder)holder;
                FontHelper.SetStyle(holder.ItemView.Context, previewHolder.Title, Pages[position].Title, FontSizeType.Large, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);
                FontHelper.SetStyle(holder.ItemView.Context, previewHolder.Message, Pages[position].Message, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
            }
        }
    }
}
