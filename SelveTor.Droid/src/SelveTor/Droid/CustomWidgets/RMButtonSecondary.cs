/*
 * Styles a secondary button by reading one boolean flag from XML attributes and then applying one
 * of two fixed sets of font style, text color, icon tint, stroke color and background tint. Each
 * public constructor stores the context, reads attributes when given, then calls InitConfig, which
 * picks the set by OnDark.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.CustomWidgets
{
    internal class RMButtonSecondary : MaterialButtonSingleClick
    {
        private readonly Context _context;

        /// <summary>
        /// Used when the runtime wraps an existing Java object; neither init step runs here, so
        /// _context stays null and no styling is applied.
        /// </summary>
        protected RMButtonSecondary(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RMButtonSecondary(Context context) : base(context)
        {
            _context = context;
            InitConfig();
        }

        public RMButtonSecondary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
            // Attributes must be read before InitConfig, because InitConfig branches on the OnDark
            // value they set.
            InitAttributes(attrs);
            InitConfig();
        }

        public RMButtonSecondary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _context = context;
            InitAttributes(attrs);
            InitConfig();
        }

        private void InitAttributes(IAttributeSet attrs)
        {
            if (attrs == null)
                return;

            // Index 0 is the first attribute of the styleable, and OnDark becomes false when it is
            // absent; the TypedArray is recycled once its value is read, as Android requires.
            TypedArray a = _context.ObtainStyledAttributes(attrs, Resource.Styleable.RMButtonSecondary);
            OnDark = a.GetBoolean(0, false);
            a.Recycle();
        }

        private void InitConfig()
        {
            // Each branch passes the same color state list to text color and icon tint, so both
            // change together across button states.
            if (OnDark)
            {
                FontHelper.SetStyle(_context, this, string.Empty, FontSizeType.RegularText, FontFaceType.Book, ColorHelper.WhiteHexFFFFFF);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, 2131099775));
                IconTint = ResourcesHelper.GetColorStateList(_context, 2131099775);
                StrokeColor = ResourcesHelper.GetColorStateList(_context, 2131099771);
                BackgroundTintList = ResourcesHelper.GetColorStateList(_context, 2131099762);
            }
            else
            {
                FontHelper.SetStyle(_context, this, string.Empty, FontSizeType.RegularText, FontFaceType.Book, ColorHelper.BlackHex2A2A2D);
                SetTextColor(ResourcesHelper.GetColorStateList(_context, 2131099776));
                IconTint = ResourcesHelper.GetColorStateList(_context, 2131099776);
                StrokeColor = ResourcesHelper.GetColorStateList(_context, 2131099772);
                BackgroundTintList = ResourcesHelper.GetColorStateList(_context, 2131099763);
            }
        }
    }
}
