/*
 * Styles a bold, underlined tertiary button whose text and icon colors come from one of two
 * color-state selectors, chosen by the OnDark flag. The constructors that take XML attributes read
 * OnDark first and then call InitConfig, so the styling branch sees the XML value. The
 * context-only constructor styles with whatever OnDark already holds, and the JNI handle
 * constructor does neither step.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.CustomWidgets
{
    internal class RMButtonTertiary : MaterialButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Runs when the runtime wraps an existing Java object; it skips both init steps, so
        /// _context stays null here.
        /// </summary>
        protected RMButtonTertiary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RMButtonTertiary(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public RMButtonTertiary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            InitAttributes(attrs);
            InitConfig();
        }

        public RMButtonTertiary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _context = context;
            InitAttributes(attrs);
            InitConfig();
        }

        private void InitAttributes(IAttributeSet attrs)
        {
            if (attrs == null)
                return;
            // The typed array is read once and then recycled, so no value may be read from it
            // after Recycle.
            var a = _context.ObtainStyledAttributes(attrs, Resource.Styleable.RMButtonTertiary);
            // A missing attribute gives false, which selects the else branch in InitConfig.
            OnDark = a.GetBoolean(Resource.Styleable.RMButtonTertiary_rmBtnTertiaryOnDark, false);
            a.Recycle();
        }

        private void InitConfig()
        {
            // The color state list set right after the font call gives the text its per-state
            // colors, and the icon tint uses the same selector so icon and text match.
            if (OnDark)
            {
                FontHelper.SetStyle(_context, this, string.Empty, FontSizeType.Standard, FontFaceType.Bold, ColorHelper.RedHexD40918);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_text_red));
                IconTint = ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_text_red);
            }
            else
            {
                FontHelper.SetStyle(_context, this, string.Empty, FontSizeType.Standard, FontFaceType.Bold, ColorHelper.WhiteHexFFFFFF);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_text_red_white));
                IconTint = ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_text_red_white);
            }

            // The |= keeps the existing paint flags, such as anti-aliasing, and adds the
            // underline.
            PaintFlags |= Android.Graphics.PaintFlags.UnderlineText;
            SetBackgroundResource(Resource.Color.selector_rm_button_tertiary);
        }
    }
}
