using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Tab-like toggle button. SetRoundedCorners picks its shape (alone, or the left or right half
    /// of a pair) and colour; UpdateSelectedMode fills it when selected and outlines it when not.
    /// </summary>
    public class ButtonTab : ButtonSingleClick
    {
        private const int CornerRadiusDp = 100;
        private const int StrokeWidthDp = 1;
        private readonly Context _context;
        private ButtonTabType _tabType = ButtonTabType.Single;
        private ButtonTabColor _tabColor = ButtonTabColor.Grey;
        private bool _selected;

        protected ButtonTab(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonTab(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonTab(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonTab(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            FontHelper.SetStyle(_context, this, Text, ColorHelper.BlackHex2A2A2D);
            UpdateBackground();
        }

        public void SetRoundedCorners(ButtonTabType tabType, ButtonTabColor tabColor)
        {
            _tabType = tabType;
            _tabColor = tabColor;
            UpdateBackground();
        }

        public void UpdateSelectedMode(bool selected)
        {
            _selected = selected;
            UpdateBackground();
        }

        private void UpdateBackground()
        {
            var color = _tabColor == ButtonTabColor.Red ? ColorHelper.RedHexD40918 : ColorHelper.DarkGreyHex6C6C6C;
            var radius = ConvertionHelper.DensityToPixels(_context, CornerRadiusDp);
            // Radii run top-left, top-right, bottom-right, bottom-left, two values per corner. The
            // inner side of a paired tab stays square so the two halves meet.
            var left = _tabType == ButtonTabType.Right ? 0f : radius;
            var right = _tabType == ButtonTabType.Left ? 0f : radius;

            var background = new GradientDrawable();
            background.SetCornerRadii(new[] { left, left, right, right, right, right, left, left });
            background.SetStroke((int) ConvertionHelper.DensityToPixels(_context, StrokeWidthDp), color);
            background.SetColor(_selected ? color : ColorHelper.WhiteHexFFFFFF);
            Background = background;
            SetTextColor(_selected ? ColorHelper.WhiteHexFFFFFF : color);
        }
    }
}
