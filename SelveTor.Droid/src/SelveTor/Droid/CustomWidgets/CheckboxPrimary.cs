using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Checkbox in the app's text style with the red check colour. Its label keeps the text from
    /// the layout.
    /// </summary>
    public class CheckboxPrimary : AppCompatCheckBox
    {
        private readonly Context _context;

        /// <summary>
        /// Used by the Android runtime to wrap an existing Java view; no font or tint is applied on
        /// this path.
        /// </summary>
        protected CheckboxPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public CheckboxPrimary(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public CheckboxPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitConfig();
        }

        public CheckboxPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitConfig();
        }

        private void InitConfig()
        {
            // The label is passed its own Text, which the base constructor has already read from
            // the layout.
            FontHelper.SetStyle(_context, this, Text, FontSizeType.Medium, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
            // The tint covers only the box; the label colour is set once above and does not follow
            // the checked state.
            ButtonTintList = ResourcesHelper.GetColorStateList(_context, Resource.Color.checkbox_state_colors);
        }
    }
}
