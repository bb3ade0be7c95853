/*
 * Shows a horizontal carousel of preview pages built from a RedeliveryDataClass instance, with a
 * dot page indicator and Close, Next and Get Started buttons. OnCreate copies the data into
 * carouselData, binds it through RedeliveryPreviewAdapter and registers a page-change callback
 * that receives this activity. UpdatePageControl moves the dot indicator and, through
 * UpdatePageButtons, swaps Next for Get Started on the final page. Get Started finishes the
 * screen, and when the help page flag is set it opens RedeliveryActivity first. OnDestroy detaches
 * the click handlers and releases the adapter.
 */
using AndroidX.ViewPager2.Widget;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Models;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyRedelivery;
using System;
using System.Collections.Generic;
using static AndroidX.ViewPager2.Widget.ViewPager2;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// The redelivery preview activity.
    /// </summary>
    [Android.App.ActivityAttribute(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class RedeliveryPreviewActivity : BaseActivity
    {
        /// <summary>
        /// Source of the carousel pages. Its data list is copied into carouselData once, in
        /// OnCreate.
        /// </summary>
        private RedeliveryDataClass proofOfPostageData = new RedeliveryDataClass();
        private List<OnboardingModel> carouselData = new List<OnboardingModel>();

        /// <summary>
        /// Returning null gives the base activity no view type to track when this screen renders.
        /// </summary>
        public override TorvarelViewType ViewToTrackOnRender => null;

        private PageControl pagecontrol;
        private ViewPager2 viewpager;
        private ButtonNoBackground btnClose;
        private ButtonPrimaryOnDark btnStart;
        private ButtonSecondaryOnDark btnNext;
        private RedeliveryPreviewAdapter adapter;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="savedInstanceState">
        /// The saved instance state.
        /// </param>
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ProofOfPostageLayout);

            btnClose = FindViewById<ButtonNoBackground>(Resource.Id.btnClose);
            btnClose.Text = Library.SelveTor.Portable.SharedResources.StringResource.close;
            btnClose.SetTextColor(ColorHelper.RedHexD40918);
            btnClose.Click += BtnCloseClick;

            viewpager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            viewpager.Orientation = ViewPager2.OrientationHorizontal;
            viewpager.RegisterOnPageChangeCallback(new RedeliveryPreviewPagerCallback(this));
            // The adapter and the page control's Pages count both come from carouselData, so they
            // agree. For three entries, Pages is 3 and the last index is 2.
            this.carouselData.AddRange(proofOfPostageData.data);
            adapter = new RedeliveryPreviewAdapter(carouselData, this);
            viewpager.Adapter = adapter;

            pagecontrol = FindViewById<PageControl>(Resource.Id.pageControl);
            // The first page starts selected, matching the pager's initial item.
            pagecontrol.CurrentPage = 0;
            pagecontrol.Pages = this.carouselData.Count;
            pagecontrol.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
            pagecontrol.normal_dot = Resource.Drawable.ic_inactive_dot;
            pagecontrol.selected_dot = Resource.Drawable.ic_active_dot;

            btnNext = FindViewById<ButtonSecondaryOnDark>(Resource.Id.btnNext);
            btnNext.Text = Library.SelveTor.Portable.SharedResources.StringResource.next;
            btnNext.Click += NextClick;

            btnStart = FindViewById<ButtonPrimaryOnDark>(Resource.Id.btn_start);
            btnStart.Text = Library.SelveTor.Portable.SharedResources.StringResource.get_started;
            // Hidden at start. UpdatePageButtons shows it only once the last page index is
            // reached.
            btnStart.Visibility = Android.Views.ViewStates.Gone;
            btnStart.Click += StartClick;
        }

        /// <summary>
        /// The on resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// The on destroy.
        /// </summary>
        protected override void OnDestroy()
        {
            // Detaching the handlers drops the buttons' references to this activity's methods
            // after it is destroyed.
            base.OnDestroy();
            if (btnClose != null)
            {
                btnClose.Click -= BtnCloseClick;
            }

            if (btnNext != null)
            {
                btnNext.Click -= NextClick;
            }

            if (btnStart != null)
            {
                btnStart.Click -= StartClick;
            }

            // With adapter set to null, a later UpdatePageButtons call compares against null and
            // always takes its else branch.
            if (adapter != null)
            {
                adapter.FreeMemoryLeaks();
                adapter = null;
            }
        }
        #region Public API
        /// <summary>
        /// Updates the page control.
        /// </summary>
        /// <param name="index">Index.</param>
        public void UpdatePageControl(int index)
        {
            pagecontrol.CurrentPage = index;
            this.UpdatePageButtons(index);
        }

        internal void UpdatePageButtons(int index)
        {
            // The indicator is shown on every page change, whatever its state was before.
            pagecontrol.Visibility = Android.Views.ViewStates.Visible;
            // For an adapter with 3 items, only index 2 matches. It hides Next and shows Get
            // Started, and any other index restores Next.
            if (index == this.adapter?.ItemCount - 1)
            {
                btnNext.Visibility = Android.Views.ViewStates.Gone;
                btnStart.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnNext.Visibility = Android.Views.ViewStates.Visible;
                btnStart.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            this.Finish();
        }
       
        private void StartClick(object sender, EventArgs e)
        {
            // The static flag is cleared before navigating, so a later Get Started tap without a
            // new help-page visit just closes the screen.
            if (HelpAndSupportActivity.NavigatedFromTheHelpPage)
            {
                HelpAndSupportActivity.NavigatedFromTheHelpPage = false;
                TransitionHelper.StartActivityClearSingleTop<RedeliveryActivity>(this ,Library.SelveTor.Portable.Enums.FooterViewType.Redelivery);
            }
            // The preview closes in both branches, after RedeliveryActivity is started when the
            // flag was set.
            this.Finish();
        }
        private void NextClick(object sender, EventArgs e)
        {
            if (viewpager != null)
            {
                // Advances only while a next page exists. With 3 pages, current item 1 moves to 2,
                // but at item 2 the check 3 <= 2 fails. A null pagecontrol makes the lifted
                // comparison false.
                if ((viewpager.CurrentItem + 1) <= pagecontrol?.Pages - 1)
                {
                    viewpager.SetCurrentItem(viewpager.CurrentItem + 1, animated: true);
                }
            }
        }

        #endregion
    }
}
