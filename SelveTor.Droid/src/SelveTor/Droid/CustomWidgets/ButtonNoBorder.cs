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
    /// Secondary-coloured button without an outline: dark text on a white background.
    /// </summary>
    public class ButtonNoBorder : ButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Runtime wrapping constructor: it leaves _context null and skips InitConfig, so these
        /// colours are not applied through this path.
        /// </summary>
        protected ButtonNoBorder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonNoBorder(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonNoBorder(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonNoBorder(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        /// <summary>
        /// Called last in each public constructor, after the base has applied the layout's
        /// attributes, including Text.
        /// </summary>
        private void InitConfig()
        {
            FontHelper.SetStyle(_context, this, Text, ColorHelper.BlackHex2A2A2D);
            SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
        }
    }
}
