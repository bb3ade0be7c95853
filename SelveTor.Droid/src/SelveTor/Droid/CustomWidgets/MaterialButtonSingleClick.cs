/*
 * Wraps a Material button so that taps reach subscribers of its own public Click field, and repeat
 * taps within one second are dropped unless single-click mode is turned off. Each Context
 * constructor hooks SingleClick to the platform click event and then runs InitConfig. InitConfig
 * sets no caps, removes the elevation animator, and applies a 24dp icon, a 2dp stroke, a 100dp
 * corner radius and 12dp vertical padding. It uses text-start icon gravity unless the layout sets
 * iconGravity. OnMeasure keeps the height at 48dp or more, and FreeMemoryLeaks undoes the hook.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Google.Android.Material.Button;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.CustomWidgets
{
    public class MaterialButtonSingleClick : MaterialButton
    {
        /// <summary>
        /// Lockout in milliseconds handed to DelayHelper.Delay after each forwarded click.
        /// </summary>
        private readonly int delayTime = 1000;
        /// <summary>
        /// Set when a click is forwarded and cleared only by the delayed callback, so taps in
        /// between are ignored.
        /// </summary>
        private bool clicked;
        private bool singleCLick = true;
        public bool isFlat = true;

        /// <summary>
        /// Subscribers attach here rather than to the base Click; SingleClick forwards to it with
        /// this button as sender.
        /// </summary>
        public EventHandler Click;

        public bool OnDark { get; set; }

        protected MaterialButtonSingleClick(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public MaterialButtonSingleClick(Context context) : base(context)
        {
            // Only the Context constructors hook the platform click; the JNI handle constructor
            // does not.
            base.Click += SingleClick;
            InitConfig(null);
        }

        public MaterialButtonSingleClick(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            base.Click += SingleClick;
            InitConfig(attrs);
        }

        public MaterialButtonSingleClick(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            base.Click += SingleClick;
            InitConfig(attrs);
        }

        private void InitConfig(IAttributeSet attrs)
        {
            SetAllCaps(false);
            if (isFlat)
            {
                // isFlat is always true at this point, because field initializers run before
                // constructor bodies, so every button built here loses its pressed elevation
                // animation.
                StateListAnimator = null;
            }

            //set default values
            IconSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 24, Resources.DisplayMetrics);
            StrokeWidth = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 2, Resources.DisplayMetrics);
            CornerRadius = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 100, Resources.DisplayMetrics);

            //SetIconGravity 
            if (attrs == null || !HasAttribute(attrs, "iconGravity"))
                IconGravity = IconGravityTextStart;

            //workaround for wrong padding in icon
            int paddingVertical = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Resources.DisplayMetrics);
            // Keeps the current horizontal padding and replaces only the top and bottom with the
            // 12dp value.
            SetPadding(PaddingLeft, paddingVertical, PaddingRight, paddingVertical);
        }

        private void SingleClick(object sender, EventArgs e)
        {
            if (singleCLick)
            {
                if (!clicked)
                {
                    clicked = true;
                    Click?.Invoke(this, e);
                    // With the 1000 ms lockout, taps at 0 ms and 400 ms raise Click once, and a
                    // tap after the callback has reset the flag raises it again.
                    DelayHelper.Delay(delayTime, () => { clicked = false; }
                    );
                }
            }
            else
            {
                // With single-click off, every tap is forwarded and the clicked flag is not
                // touched.
                Click?.Invoke(this, e);
            }
        }

        //cancel single click on text change listerner
        public void SetSingleClick(bool enable)
        {
            // Any reset already scheduled by an earlier click still runs after this change.
            singleCLick = enable;
        }

        public void FreeMemoryLeaks()
        {
            // Unhooks the platform click and drops every Click subscriber, so the button raises
            // nothing afterwards.
            base.Click -= SingleClick;
            Click = null;
        }

        protected bool HasAttribute(IAttributeSet attrs, string attributeName)
        {
            // Compares plain attribute names exactly, without a namespace, and stops at the first
            // match; an empty set returns false.
            for (int i = 0; i < attrs.AttributeCount; i++)
            {
                if (attrs.GetAttributeName(i) == attributeName)
                    return true;
            }

            return false;
        }

        // fix for button height if font size is increased
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            // For example, at density 2.0, 48dp is 96px, so a measured height of 80px becomes 96px
            // while the measured width is kept.
            int minHeight = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 48, Resources.DisplayMetrics);
            if (MeasuredHeight < minHeight)
                SetMeasuredDimension(MeasuredWidth, minHeight);
        }
    }
}
