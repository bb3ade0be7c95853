/*
 * Builds a primary button on the single-click Material button that picks a dark or light colour
 * set from the onDark layout attribute. The base constructor runs its own setup first. Then
 * InitAttributes reads onDark, and InitConfig applies the font and the text, icon, stroke and
 * background state lists for that variant. InitConfig runs only from the constructors, so setting
 * OnDark afterwards does not restyle the button.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    public class RMButtonPrimary : MaterialButtonSingleClick
    {
        private readonly Context _context;

        protected RMButtonPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public RMButtonPrimary(Context context) : base(context)
        {
            _context = context;
            // No attribute set is available here, so OnDark stays false and the light colours
            // apply.
            InitConfig();
        }

        public RMButtonPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            // InitAttributes must run before InitConfig, because InitConfig branches on OnDark.
            InitAttributes(attrs);
            InitConfig();
        }

        public RMButtonPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            _context = context;
            InitAttributes(attrs);
            InitConfig();
        }

        private void InitAttributes(IAttributeSet attrs)
        {
            if (attrs == null) return;
            // Reads onDark from the RMButtonPrimary styleable and defaults to false; Recycle
            // releases the TypedArray, so it must not be read afterwards.
            var array = _context.ObtainStyledAttributes(attrs, Resource.Styleable.RMButtonPrimary);
            OnDark = array.GetBoolean(Resource.Styleable.RMButtonPrimary_onDark, false);
            array.Recycle();
        }

        private void InitConfig()
        {
            if (OnDark)
            {
                // The font helper sets a plain text colour first; SetTextColor on the next line
                // then replaces it with a state list.
                FontHelper.SetStyle(_context, (TextView) this, string.Empty, FontSizeType.FontSize16, FontFaceType.Strong, ColorHelper.WhiteHexFFFFFF);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, Resource.Color.colorOnPrimaryDarkColorState));
                IconTint =
                    ResourcesHelper.GetColorStateList(_context, Resource.Color.colorOnPrimaryDarkColorState);
                StrokeColor = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorSecondaryColorState);
                BackgroundTintList = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorButtonPrimaryDark);
            }
            else
            {
                FontHelper.SetStyle(_context, (TextView) this, string.Empty, FontSizeType.FontSize16, FontFaceType.Strong, ColorHelper.BlackHex2A2A2D);
                SetTextColor(ResourcesHelper.GetColorStateList(_context,
                    Resource.Color.colorOnPrimaryLightColorState));
                IconTint = ResourcesHelper.GetColorStateList(_context,
                    Resource.Color.colorOnPrimaryLightColorState);
                StrokeColor = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorPrimaryLightColorState);
                BackgroundTintList = ResourcesHelper.GetColorStateList(_context, Resource.Color.colorButtonPrimaryLight);
            }
        }
    }
}
