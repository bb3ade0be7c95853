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
    /// Main call to action: white text on the red button colour, the colour set fading when disabled.
    /// </summary>
    public class ButtonPrimary : ButtonSingleClick
    {
        private readonly Context _context;

        protected ButtonPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonPrimary(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            // The text from the layout is kept; only its font, size and colours change.
            FontHelper.SetStyle(_context, this, Text, Resource.Color.colorOnPrimaryDarkColorState, true);
            BackgroundTintList = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorButtonPrimaryDark);
        }
    }
}
