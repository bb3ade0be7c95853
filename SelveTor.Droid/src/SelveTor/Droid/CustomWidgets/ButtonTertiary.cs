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
    /// Low-emphasis action shown as red text without a background.
    /// </summary>
    public class ButtonTertiary : ButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java view; InitConfig does not run here.
        /// </summary>
        protected ButtonTertiary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonTertiary(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonTertiary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonTertiary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            // The text colour is a selector, so it follows the button's state; the clear
            // background leaves only the text visible.
            FontHelper.SetStyle(_context, this, Text, Resource.Color.selector_text_red, false);
            SetBackgroundColor(ColorHelper.ClearHex00FFFFFF);
        }
    }
}
