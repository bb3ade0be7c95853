/*
 * Draws a horizontal row of page-indicator dots that shows at most MaxVisibleDots at once, sliding
 * a window over the pages so the current page stays near the middle. Setting Pages or attaching to
 * a window rebuilds the ImageViews through Render, while setting CurrentPage clamps the value and
 * restyles the existing dots. CalculateWindow picks which pages the dots stand for, GetDotScale
 * shrinks the edge dots when pages lie beyond the window, and ApplyDotStyle applies size, tint,
 * scale and alpha. When a page change moves the window, AnimateWindowShift slides the whole row in
 * from an offset instead of restyling it in place.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using SelveTor.Droid.HelperGeneral;
using Android.Graphics;
using Debug = System.Diagnostics.Debug;
using Math = System.Math;
using Android.OS;

namespace SelveTor.Droid.CustomWidgets
{
    class LinearPageControl : LinearLayout
    {
        /// <summary>
        /// Index of the selected page, kept within 0..Pages-1 by the CurrentPage setter.
        /// </summary>
        private int _currentPage;
        private int _pages;
        /// <summary>
        /// Stays null when the instance is built through the JNI handle constructor, which also
        /// skips InitConfig.
        /// </summary>
        private readonly Context _context;

        private readonly int _normalDotDrawable = Resource.Drawable.ic_onboarding_navigation_circle_selected;
        private readonly int _selectedDotDrawable = Resource.Drawable.ic_onboarding_navigation_circle_selected;

        /// <summary>
        /// Dot diameter in dp before density scaling; the margin on each side is this size divided
        /// by CircleSpacingDivider.
        /// </summary>
        private const int BaseDotSize = 8;
        /// <summary>
        /// Scales for dots next to hidden pages: the outermost dot uses SmallDotScale and the one
        /// inside it MediumDotScale.
        /// </summary>
        private const float MediumDotScale = 0.7f;
        private const float SmallDotScale = 0.5f;
        private const float CircleSpacingDivider = 2.2f;

        private readonly List<ImageView> _dotViews = new();
        /// <summary>
        /// Duration shared by the slide, scale and alpha animations.
        /// </summary>
        private readonly int _animationDurationMs = 150;

        /// <summary>
        /// Default maximum is 5
        /// </summary>
        public int MaxVisibleDots { get; set; } = 5;

        /// <summary>
        /// PageIndicatorTintColor default always Android.Graphics.Color.LightGray
        /// </summary>
        public Color PageIndicatorTintColor { get; set; } = Android.Graphics.Color.LightGray;

        /// <summary>
        /// CurrentPageIndicatorTintColor default always Android.Graphics.Color.White
        /// </summary>
        public Color CurrentPageIndicatorTintColor { get; set; } = Android.Graphics.Color.White;

        public int CurrentPage
        {
            get => _currentPage;
            set
            {
                // Clamps to the page range: with Pages = 10, setting 12 gives 9 and -3 gives 0;
                // with Pages = 0 the Min gives -1 and the Max lifts it to 0.
                int newPage = Math.Max(0, Math.Min(value, Pages - 1));
                // The previous page is captured before the store so UpdateDotsAnimated can tell
                // whether the window moved.
                int oldPage = _currentPage;
                _currentPage = newPage;
                UpdateDotsAnimated(oldPage, newPage);
            }
        }

        public int Pages
        {
            get => _pages;
            set
            {
                // Any assignment, even of the same count, tears down and recreates the dots
                // without animation.
                _pages = value;
                Render();
            }
        }

        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java object; it leaves _context unset
        /// and does not apply orientation or gravity.
        /// </summary>
        protected LinearPageControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LinearPageControl(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public LinearPageControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public LinearPageControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        public LinearPageControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            _context = context;
            InitConfig();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Rebuilding on attach makes the dots reflect Pages and MaxVisibleDots values set
            // before the view was on screen.
            Render();
        }

        private void InitConfig()
        {
            Orientation = Orientation.Horizontal;
            SetGravity(Android.Views.GravityFlags.Center);
        }

        private void Render()
        {
            // Clears the layout and the list together so each dot's list index matches its child
            // position.
            RemoveAllViews();
            _dotViews.Clear();

            if (Pages <= 0) return;

            // One dot per page up to the cap: 3 pages with a cap of 5 give 3 dots, 12 pages give
            // 5; a later change to MaxVisibleDots only takes effect at the next Render.
            int maxVisible = Math.Min(Pages, MaxVisibleDots);

            for (int i = 0; i < maxVisible; i++)
            {
                var dot = new ImageView(_context);
                _dotViews.Add(dot);
                AddView(dot);
            }

            UpdateDots();
        }

        private void UpdateDots()
        {
            UpdateDotsInternal(animated: false);
        }

        private void UpdateDotsAnimated(int oldPage, int newPage)
        {
            if (_dotViews.Count == 0 || Pages <= 0) return;

            int visibleDots = _dotViews.Count;
            // Comparing the window before and after the change decides between restyling in place
            // and sliding.
            int oldWindowStart = CalculateWindow(oldPage, Pages, visibleDots).windowStart;
            int newWindowStart = CalculateWindow(newPage, Pages, visibleDots).windowStart;

            // Same window, or all pages fit, so only the selected dot and the scales change,
            // animated per view.
            if (oldWindowStart == newWindowStart || Pages <= MaxVisibleDots)
            {
                UpdateDotsInternal(animated: true);
                return;
            }

            bool movingForward = newPage > oldPage;
            AnimateWindowShift(movingForward, newPage, oldWindowStart, newWindowStart);
        }

        private void AnimateWindowShift(bool movingForward, int newPage, int oldWindowStart, int newWindowStart)
        {
            // One slot is the dot plus its margin on both sides, matching ApplyDotStyle; at
            // density 2 the dot is 16 px, spacing 7 px (16 / 2.2 truncated) and the slot 30 px.
            int dotSize = ConvertDpToPixels(BaseDotSize);
            int spacing = (int)(dotSize / CircleSpacingDivider);
            int totalSlotWidth = dotSize + (spacing * 2);

            int shiftAmount = Math.Abs(newWindowStart - oldWindowStart);
            float shiftDistance = totalSlotWidth * shiftAmount;
            // Moving forward starts the row to the right so it slides left into place; a
            // two-window jump with 30 px slots starts at +60 px.
            float startOffset = movingForward ? shiftDistance : -shiftDistance;

            int visibleDots = _dotViews.Count;
            var (newWindowStart_calc, newWindowEnd_calc) = CalculateWindow(newPage, Pages, visibleDots);

            for (int i = 0; i < visibleDots; i++)
            {
                // Dots take their final style for the new window at once, so they already show the
                // target state while they move.
                bool isSelected = newWindowStart_calc + i == newPage;
                float scale = GetDotScale(i, visibleDots, newWindowStart_calc, newWindowEnd_calc, Pages);
                ApplyDotStyle(_dotViews[i], isSelected, scale, animated: false);

                // MOVE TO START
                _dotViews[i].TranslationX = startOffset;
            }

            // ANIMATE TO CENTER
            var animator = new AnimatorSet();
            var animators = new List<Animator>();

            foreach (var dot in _dotViews)
            {
                // Every dot animates from the same offset to 0, so the row moves as one.
                var moveAnimator = ObjectAnimator.OfFloat(dot, "translationX", startOffset, 0f);
                moveAnimator.SetDuration(_animationDurationMs);
                moveAnimator.SetInterpolator(new Android.Views.Animations.DecelerateInterpolator());
                animators.Add(moveAnimator);
            }

            animator.PlayTogether(animators.ToArray());
            animator.Start();
        }

        private void UpdateDotsInternal(bool animated)
        {
            if (_dotViews.Count == 0 || Pages <= 0) return;

            int visibleDots = _dotViews.Count;

            // Uses the stored CurrentPage, which the setter has already updated before this runs.
            var (windowStart, windowEnd) = CalculateWindow(CurrentPage, Pages, visibleDots);

            for (int i = 0; i < visibleDots; i++)
            {
                // Dot i stands for page windowStart + i.
                bool isSelected = (windowStart + i) == CurrentPage;
                float scale = GetDotScale(i, visibleDots, windowStart, windowEnd, Pages);
                ApplyDotStyle(_dotViews[i], isSelected, scale, animated);
            }
        }

        private (int windowStart, int windowEnd) CalculateWindow(int currentPage, int totalPages, int visibleDots)
        {
            // All pages fit, so the window covers every page.
            if (totalPages <= visibleDots)
            {
                return (0, totalPages - 1);
            }

            // Centres the window on the page: with 5 dots half is 2, so page 4 of 10 gives 2..6;
            // an even count puts the extra slot on the left, so 4 dots at page 4 give 2..5.
            int half = visibleDots / 2;
            int windowStart = currentPage - half;
            int windowEnd = currentPage + (visibleDots - half - 1);

            // Clamping at either end keeps the window width: page 0 gives 0..4, page 9 of 10 gives
            // 5..9.
            if (windowStart < 0)
            {
                windowStart = 0;
                windowEnd = visibleDots - 1;
            }
            else if (windowEnd >= totalPages)
            {
                windowEnd = totalPages - 1;
                windowStart = totalPages - visibleDots;
            }

            return (windowStart, windowEnd);
        }

        private float GetDotScale(int dotIndex, int visibleDots, int windowStart, int windowEnd, int totalPages)
        {
            if (totalPages <= visibleDots)
                return 1.0f;

            // Edges shrink only on a side with pages outside the window; window 2..6 of 10 gives
            // scales 0.5, 0.7, 1, 0.7, 0.5, while 0..4 keeps the left side at full size.
            bool hasLeftHidden = windowStart > 0;
            bool hasRightHidden = windowEnd < totalPages - 1;

            if (dotIndex == 0 && hasLeftHidden)
                return SmallDotScale;
            if (dotIndex == 1 && hasLeftHidden)
                return MediumDotScale;

            if (dotIndex == visibleDots - 1 && hasRightHidden)
                return SmallDotScale;
            if (dotIndex == visibleDots - 2 && hasRightHidden)
                return MediumDotScale;

            return 1.0f;
        }

        private void ApplyDotStyle(ImageView imageView, bool isSelected, float scale, bool animated = false)
        {
            // Layout size and margins are rebuilt on every call, using the same sizes
            // AnimateWindowShift uses for its slot width.
            int dotSize = ConvertDpToPixels(BaseDotSize);
            int spacing = (int)(dotSize / CircleSpacingDivider);

            var lp = new LinearLayout.LayoutParams(dotSize, dotSize)
            {
                Gravity = Android.Views.GravityFlags.CenterVertical
            };
            lp.SetMargins(spacing, 0, spacing, 0);
            imageView.LayoutParameters = lp;

            int drawableRes = isSelected ? _selectedDotDrawable : _normalDotDrawable;

            // Mutate gives this view its own drawable state so the colour filter does not spread
            // to other users of the same resource; SrcIn paints the tint over the drawable's
            // opaque pixels.
            var drawable = ResourcesHelper.GetDrawable(_context, drawableRes).Mutate();
            var colorFilter = new PorterDuffColorFilter(
                isSelected ? CurrentPageIndicatorTintColor : PageIndicatorTintColor,
                PorterDuff.Mode.SrcIn
            );
            drawable.SetColorFilter(colorFilter);

            imageView.SetImageDrawable(drawable);

            // Alpha follows scale but never drops below 0.6, so a small dot (0.5) is drawn at 0.6
            // and a medium one at 0.7.
            var alpha = Math.Max(scale, 0.6f);
            if (animated)
            {
                imageView.Animate()
                    .ScaleX(scale)
                    .ScaleY(scale)
                    .Alpha(alpha)
                    .SetDuration(_animationDurationMs)
                    .SetInterpolator(new Android.Views.Animations.DecelerateInterpolator())
                    .Start();
            }
            else
            {
                imageView.ScaleX = scale;
                imageView.ScaleY = scale;
                imageView.Alpha = alpha;
            }
        }

        private int ConvertDpToPixels(int dp)
        {
            // Multiplies by display density and truncates; 8 dp at density 2.75 gives 22 px.
            return (int)(dp * _context?.Resources?.DisplayMetrics?.Density ?? 0.5f);
        }
    }
}
