using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Checkbox ticked in black, used in lists where a row can be selected. SetEnableTintColor greys
    /// the box for rows that cannot be chosen.
    /// </summary>
    public class CheckboxPrimaryBlack : AppCompatCheckBox
    {
        protected CheckboxPrimaryBlack(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public CheckboxPrimaryBlack(Context context) : base(context)
        {
            SetEnableTintColor(true);
        }

        public CheckboxPrimaryBlack(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetEnableTintColor(true);
        }

        public CheckboxPrimaryBlack(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            SetEnableTintColor(true);
        }

        /// <summary>
        /// Black box when enabled, light grey when not. Only the colour changes; the box stays
        /// clickable.
        /// </summary>
        public void SetEnableTintColor(bool enabled)
        {
            ButtonTintList = ColorStateList.ValueOf(enabled ? ColorHelper.BlackHex000000 : ColorHelper.RMGreyHexDADADA);
        }
    }
}
