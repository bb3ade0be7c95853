using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Dark text on a clear background with a thin grey outline.
    /// </summary>
    public class ButtonTransparentWithBorder : ButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Runtime wrapping constructor: _context stays null and the outline below is never built
        /// on this path.
        /// </summary>
        protected ButtonTransparentWithBorder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonTransparentWithBorder(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonTransparentWithBorder(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonTransparentWithBorder(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            FontHelper.SetStyle(_context, this, Text, ColorHelper.BlackHex2A2A2D);
            // Replaces whatever background the layout or defStyleAttr supplied.
            var background = new Android.Graphics.Drawables.GradientDrawable();
            background.SetColor(ColorHelper.ClearHex00FFFFFF);
            // The int cast drops any fraction of a pixel from the 1 dp stroke width; the 4 dp
            // corner radius is passed as a float and keeps it.
            background.SetStroke((int) ConvertionHelper.DensityToPixels(_context, 1), ColorHelper.MidGreyHex9C9C9C);
            background.SetCornerRadius(ConvertionHelper.DensityToPixels(_context, 4));
            Background = background;
        }
    }
}
