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
    /// Text-only button (dialog and toolbar actions): red text on a clear background.
    /// </summary>
    public class ButtonNoBackground : ButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java view: _context stays null and
        /// InitConfig does not run, so this styling is not applied.
        /// </summary>
        protected ButtonNoBackground(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonNoBackground(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonNoBackground(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonNoBackground(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        /// <summary>
        /// Runs after the base constructor has read the layout attributes, so Text already holds
        /// the layout's text when it is restyled.
        /// </summary>
        private void InitConfig()
        {
            FontHelper.SetStyle(_context, this, Text, ColorHelper.RedHexD40918);
            SetBackgroundColor(ColorHelper.ClearHex00FFFFFF);
        }
    }
}
