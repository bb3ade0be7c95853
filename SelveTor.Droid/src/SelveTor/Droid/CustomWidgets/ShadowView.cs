/*
 * Plain view that draws a shadow gradient as its background, picking the drawable from a
 * shadowDirection XML attribute. Every public constructor sends its arguments to InitConfig, which
 * maps the attribute to one of two gradient drawables and then recycles the typed array. With no
 * attribute, or with a value that matches neither direction, the background is left unchanged.
 */
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Util;
using System;
using SelveTor.Droid.Enums;

namespace SelveTor.Droid.CustomWidgets
{
    public class ShadowView : View
    {
        private readonly Context context;

        protected ShadowView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ShadowView(Context context)
            : base(context)
        {
            this.context = context;

            InitConfig(context);
        }

        public ShadowView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.context = context;

            InitConfig(context, attrs);
        }

        public ShadowView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            this.context = context;

            InitConfig(context, attrs, defStyleAttr);
        }

        public ShadowView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            this.context = context;

            InitConfig(context, attrs, defStyleAttr, defStyleRes);
        }

        /// <summary>
        /// The context-only constructor calls this with null attributes and zero style ids, the
        /// defaults here.
        /// </summary>
        private void InitConfig(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.ShadowView, defStyleAttr, defStyleRes);

            try
            {
                // HasValue tells a missing attribute apart from a stored 0, so a missing attribute
                // does not fall into the cast below.
                if (a.HasValue(Resource.Styleable.ShadowView_shadowDirection))
                {
                    // The int is cast straight to the enum, so a value matching neither case sets
                    // no background.
                    var gradient = (ShadowViewGradientDirection)a.GetInt(Resource.Styleable.ShadowView_shadowDirection, 0);
                    switch (gradient)
                    {
                        case ShadowViewGradientDirection.TopToBottom:
                            SetBackgroundResource(Resource.Drawable.rm_gradient_top_to_bottom_cart_footer_shadow);
                            break;
                        case ShadowViewGradientDirection.BottomToTop:
                            SetBackgroundResource(Resource.Drawable.rm_gradient_bottom_to_top_cart_footer_shadow);
                            break;
                    }
                }
            }
            finally
            {
                // In finally, so the typed array is recycled even if a lookup throws.
                a.Recycle();
            }
        }
    }
}
