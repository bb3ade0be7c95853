/*
 * RelativeLayout that raises the public hasMoved flag when a touch goes down, moves or scrolls. It
 * never consumes a touch event. Nothing in this class clears the flag, so whoever reads it must
 * reset it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace SelveTor.Droid.CustomWidgets
{
    public class TouchableRelativeLayout : RelativeLayout
    {
        /// <summary>
        /// Set to true by OnTouchEvent and never cleared here.
        /// </summary>
        public bool hasMoved = false;

        public TouchableRelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TouchableRelativeLayout(Context context) : base(context)
        {
        }

        public TouchableRelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TouchableRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context,
            attrs, defStyleAttr)
        {
        }

        public TouchableRelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }


        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                case MotionEventActions.Scroll:
                    // Down also counts, so a plain tap sets the flag.
                    if (!hasMoved) hasMoved = true;
                    break;
                case MotionEventActions.Outside:
                case MotionEventActions.Up:
                case MotionEventActions.ButtonPress:
                case MotionEventActions.ButtonRelease:
                case MotionEventActions.Cancel:
                case MotionEventActions.HoverEnter:
                case MotionEventActions.HoverExit:
                case MotionEventActions.HoverMove:
                case MotionEventActions.PointerDown:
                case MotionEventActions.PointerUp:
                default:
                    // Returning false, including for Down, means Android does not send the rest of
                    // that gesture to this view's OnTouchEvent.
                    return false;
            }

            return false;
        }
    }
}
