using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Frame drawn over a card that shows an inner shadow while the card below it is pressed.
    /// viewBelow is the card whose pressed state is followed; SetRoundedCornersType picks which
    /// corners of the shadow are rounded so it matches the card's outline.
    /// </summary>
    public class FrameLayoutInnerShadow : FrameLayout
    {
        private const int CornerRadiusDp = 8;
        private readonly Context _context;
        private InnerShadowRoundedCornersType _roundedCornersType = InnerShadowRoundedCornersType.All;
        private View _viewBelow;

        protected FrameLayoutInnerShadow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public FrameLayoutInnerShadow(Context context) : base(context)
        {
            _context = context;
            UpdateShadow(false);
        }

        public FrameLayoutInnerShadow(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            UpdateShadow(false);
        }

        public FrameLayoutInnerShadow(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            UpdateShadow(false);
        }

        /// <summary>
        /// The card under the shadow. Touches on it show the shadow until the finger lifts; the
        /// touch itself is left to the card (the listener does not consume it).
        /// </summary>
        public View viewBelow
        {
            get => _viewBelow;
            set
            {
                if (_viewBelow != null)
                {
                    _viewBelow.Touch -= ViewBelow_Touch;
                }

                _viewBelow = value;
                if (_viewBelow != null)
                {
                    _viewBelow.Touch += ViewBelow_Touch;
                }
            }
        }

        public void SetRoundedCornersType(InnerShadowRoundedCornersType roundedCornersType)
        {
            _roundedCornersType = roundedCornersType;
            UpdateShadow(false);
        }

        private void ViewBelow_Touch(object sender, TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    UpdateShadow(true);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    UpdateShadow(false);
                    break;
            }

            e.Handled = false;
        }

        private void UpdateShadow(bool pressed)
        {
            var radius = ConvertionHelper.DensityToPixels(_context, CornerRadiusDp);
            var top = _roundedCornersType == InnerShadowRoundedCornersType.Top || _roundedCornersType == InnerShadowRoundedCornersType.All ? radius : 0f;
            var bottom = _roundedCornersType == InnerShadowRoundedCornersType.Bottom || _roundedCornersType == InnerShadowRoundedCornersType.All ? radius : 0f;

            var shadow = new GradientDrawable();
            // Radii run top-left, top-right, bottom-right, bottom-left, two values per corner.
            shadow.SetCornerRadii(new[] { top, top, top, top, bottom, bottom, bottom, bottom });
            shadow.SetColor(pressed ? ColorHelper.InnerShadowHex40000000 : ColorHelper.ClearHex00FFFFFF);
            Foreground = shadow;
        }
    }
}
