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
    /// Second choice on a dark or red background: white text on a clear button with a white outline.
    /// </summary>
    public class ButtonSecondaryOnDark : ButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Runtime wrapping constructor: _context stays null and no outline is drawn through this
        /// path.
        /// </summary>
        protected ButtonSecondaryOnDark(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonSecondaryOnDark(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonSecondaryOnDark(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonSecondaryOnDark(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            FontHelper.SetStyle(_context, this, Text, Resource.Color.selector_white_text_colour, false);
            // A new drawable replaces any background from the layout or style, so one set there is
            // lost.
            var background = new Android.Graphics.Drawables.GradientDrawable();
            background.SetColor(ColorHelper.ClearHex00FFFFFF);
            // Stroke and radius are given in dp; the int cast drops any fraction of a pixel from
            // the stroke width.
            background.SetStroke((int) ConvertionHelper.DensityToPixels(_context, 2), ColorHelper.WhiteHexFFFFFF);
            // A 100 dp radius is more than half the height of a normal button, so the ends come
            // out fully rounded.
            background.SetCornerRadius(ConvertionHelper.DensityToPixels(_context, 100));
            Background = background;
        }
    }
}
