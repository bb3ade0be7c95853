using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace SelveTor.Droid.CustomWidgets
{
    /// <summary>
    /// Image view of the app's layouts. An image and its tint are set together through
    /// ImageviewHelper.SetImageResource.
    /// </summary>
    public class ImageviewPrimary : AppCompatImageView
    {
        protected ImageviewPrimary(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public ImageviewPrimary(Context context) : base(context)
        {
        }

        public ImageviewPrimary(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageviewPrimary(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }
    }
}
