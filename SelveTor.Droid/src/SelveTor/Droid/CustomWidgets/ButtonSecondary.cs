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
    /// Second choice beside a primary button: dark text on the outlined secondary background. Derives
    /// from ButtonSingleClick so view holders can keep it in a ButtonSingleClick slot.
    /// </summary>
    public class ButtonSecondary : ButtonSingleClick
    {
        private readonly Context _context;

        protected ButtonSecondary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ButtonSecondary(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public ButtonSecondary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public ButtonSecondary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            FontHelper.SetStyle(_context, this, Text, Resource.Color.button_secondary_text_colour, false);
            SetBackgroundResource(Resource.Drawable.button_secondary_background);
        }
    }
}
