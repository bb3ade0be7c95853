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
    /// Main call to action on a dark or red background: red text on a white button.
    /// </summary>
    public class ButtonPrimaryOnDark : ButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java view; InitConfig does not run and
        /// _context stays null.
        /// </summary>
        protected ButtonPrimaryOnDark(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonPrimaryOnDark(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonPrimaryOnDark(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonPrimaryOnDark(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            // Unlike the fixed-colour buttons, text and background both come from colour state
            // lists, so they change with the button's pressed or enabled state.
            FontHelper.SetStyle(_context, this, Text, Resource.Color.colorOnPrimaryLightColorState, true);
            BackgroundTintList = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorButtonPrimaryLight);
        }
    }
}
