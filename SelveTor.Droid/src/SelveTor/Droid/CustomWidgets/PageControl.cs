/*
 * Shows a horizontal row of dot ImageViews, one for each page, and colours the dot at CurrentPage
 * with the selected tint and all others with the page tint. Render builds the dots whenever the
 * view is attached to a window, reading Pages, the tint colours and the dot resources at that
 * moment. Setting CurrentPage recolours through SetCurrentPageIndicator, which does nothing until
 * Render has built matching view and drawable lists. Changes to Pages after attachment show up
 * only on the next attach.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    public class PageControl : LinearLayout
    {
        private readonly Context context;
        /// <summary>
        /// Dot diameter in dp.
        /// </summary>
        private readonly int circleSize = 8;
        /// <summary>
        /// Worked case: 8dp at density 2 gives 16px, and 16 / 2.2 truncates to 7, so each side
        /// margin is 14px.
        /// </summary>
        private readonly float circleSpacingDivider = 2.2f;
        private int _currentPage = 0;

        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                // A value set before Render is kept and applied when Render runs, because the
                // guard returns early while the lists are empty.
                SetCurrentPageIndicator();
            }
        }

        /// <summary>
        /// Read only by Render, so it must be set before the view is attached.
        /// </summary>
        public int Pages = 0;
        public Color PageIndicatorTintColor = ColorHelper.ClearHex00FFFFFF;
        public Color CurrentPageIndicatorTintColor = ColorHelper.ClearHex00FFFFFF;

        /// <summary>
        /// Both default to the same drawable, so by default selected and normal dots differ only by
        /// tint.
        /// </summary>
        public int normal_dot = Resource.Drawable.normal_page; 
        public int selected_dot = Resource.Drawable.normal_page; 
        
        List<ImageView> ivList = new List<ImageView>();
        List<Drawable> drawableList = new List<Drawable>();

        protected PageControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PageControl(Context context) : base(context)
        {
            this.context = context;
            InitConfig();
        }

        public PageControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.context = context;
            InitConfig();
        }

        public PageControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            InitConfig();
        }

        public PageControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
            this.context = context;
            InitConfig();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Rebuilds on every attach, picking up any Pages or colour changes made while
            // detached.
            Render();
        }

        private void InitConfig()
        {
            Orientation = Orientation.Horizontal;
        }

        private void Render()
        {
            // New lists keep the view and drawable counts equal for the guard in
            // SetCurrentPageIndicator.
            RemoveAllViews();
            ivList = new List<ImageView>();
            drawableList = new List<Drawable>();

            // Zero or negative Pages leaves the row and the lists empty, so later CurrentPage
            // changes do nothing.
            if (Pages <= 0)
                return;

            for (int i = 0; i < Pages; i++)
            {
                var ivPage = new ImageView(context);
                var pageHeightWidth = ConvertionHelper.DensityToPixels(context, circleSize);
                var pageMargin = (int) (pageHeightWidth / circleSpacingDivider) * 2;
                var layoutParams = new LayoutParams(pageHeightWidth, pageHeightWidth);
                layoutParams.SetMargins(pageMargin, 0, pageMargin, 0);
                ivPage.LayoutParameters = layoutParams;
                Drawable drawable;

                if (i == 0)
                {
                    // These SrcAtop-tinted drawables stay only when CurrentPage is out of range;
                    // otherwise SetCurrentPageIndicator replaces every dot.
                    drawable = ResourcesHelper.GetDrawable(context, selected_dot).Mutate();
                }
                else
                {
                    drawable = ResourcesHelper.GetDrawable(context, normal_dot).Mutate();
                }

                ColorFilter colorFilter = new PorterDuffColorFilter(PageIndicatorTintColor, PorterDuff.Mode.SrcAtop);
                drawable.SetColorFilter(colorFilter);

                ivPage.SetImageDrawable(drawable);

                drawableList.Add(drawable);
                ivList.Add(ivPage);
                AddView(ivPage);
            }

            SetCurrentPageIndicator();
        }

        private void SetCurrentPageIndicator()
        {
            // Out-of-range pages change nothing: with 3 dots, CurrentPage 3 or -1 leaves the
            // previous colours in place.
            if (ivList.Count == 0 || drawableList.Count == 0
                                  || ivList.Count != drawableList.Count
                                  || CurrentPage < 0 || CurrentPage >= ivList.Count)
            {
                return;
            }

            //set all to normal color
            for (int i = 0; i < ivList.Count; i++)
            {
                // Mutate gives each dot its own drawable state, so a colour filter on one does not
                // spread to others loaded from the same resource.
                Drawable normalDrawable = ResourcesHelper.GetDrawable(context, normal_dot).Mutate();
                // SrcIn paints the tint over the opaque area of the dot, replacing its own colour.
                ColorFilter normalFilter = new PorterDuffColorFilter(PageIndicatorTintColor, PorterDuff.Mode.SrcIn);
                normalDrawable.SetColorFilter(normalFilter);
                ivList[i].SetImageDrawable(normalDrawable);
            }

            //set current page to selected color
            Drawable selectedDrawable = ResourcesHelper.GetDrawable(context, selected_dot).Mutate();
            ColorFilter selectedFilter =
                new PorterDuffColorFilter(CurrentPageIndicatorTintColor, PorterDuff.Mode.SrcIn);
            selectedDrawable.SetColorFilter(selectedFilter);
            ivList[CurrentPage].SetImageDrawable(selectedDrawable);
        }
    }
}
