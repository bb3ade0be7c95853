/*
 * Styles a close button once during construction: XML attributes set OnDark, underline and bold,
 * then InitConfig applies the close label, font, red or white colour selectors for text, icon and
 * stroke, the accessibility description and the ripple. Properties changed after construction do
 * not restyle the button, because only the constructors call InitConfig.
 */
using System;

using Android.Content;
using AndroidX.AppCompat.Widget;
using Android.Graphics;
using Android.Util;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.CustomWidgets
{
    class RMButtonNavigation : MaterialButtonSingleClick
    {
        /// <summary>
        /// Null for the JNI handle constructor, which skips styling.
        /// </summary>
        private readonly Context _context;

        public bool TextBold { get; set; }

        public bool TextUnderline { get; set; }

        protected RMButtonNavigation(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// No attributes are read here, so TextBold and TextUnderline stay false.
        /// </summary>
        public RMButtonNavigation(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public RMButtonNavigation(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            // Attributes must be read before InitConfig, which branches on OnDark, TextBold and
            // TextUnderline.
            InitAttributes(attrs);
            InitConfig();
        }

        public RMButtonNavigation(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _context = context;
            InitAttributes(attrs);
            InitConfig();
        }

        private void InitAttributes(IAttributeSet attrs)
        {
            if (attrs == null)
            {
                return;
            }

            // Reads the RMButtonTertiary styleable, so these flags use that widget's attribute
            // names; each defaults to false when absent.
            var typedArray = _context.ObtainStyledAttributes(attrs, Resource.Styleable.RMButtonTertiary);

            OnDark = typedArray.GetBoolean(Resource.Styleable.RMButtonTertiary_onDark, false);
            TextUnderline = typedArray.GetBoolean(Resource.Styleable.RMButtonTertiary_textUnderline, false);
            TextBold = typedArray.GetBoolean(Resource.Styleable.RMButtonTertiary_textBold, false);

            // Returns the TypedArray to the system; it must not be used after this.
            typedArray.Recycle();
        }

        private void InitConfig()
        {
            // The dark variant uses red text, icon and stroke selectors; otherwise they are white.
            if (OnDark)
            {
                FontHelper.SetStyle(_context, this, StringResource.close, FontSizeType.ML, TextBold ? FontFaceType.Bold : FontFaceType.Regular, ColorHelper.RedHexD40918);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_dark_red_text_colour));
                IconTint = ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_dark_red_text_colour);//Android
                StrokeColor = ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_dark_red_colour);//Android
                ContentDescription = AccessibilityResource.close;
            }
            else
            {
                FontHelper.SetStyle(_context, this, StringResource.close, FontSizeType.ML, TextBold ? FontFaceType.Bold : FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_white_text_colour));
                IconTint = ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_white_text_colour);//Android
                StrokeColor = ResourcesHelper.GetColorStateList(_context, Resource.Color.selector_white_colour);//Android
                ContentDescription = AccessibilityResource.close;
            }

            if (TextUnderline)
            {
                // The OR keeps the existing paint flags and adds underline.
                PaintFlags |= PaintFlags.UnderlineText;
            }

            // Applied after the colour branch, so both variants share the same background and
            // ripple.
            SetBackgroundResource(Resource.Color.colorRippleLight);
            RippleColor = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorRippleTransparent);
        }
    }
}
