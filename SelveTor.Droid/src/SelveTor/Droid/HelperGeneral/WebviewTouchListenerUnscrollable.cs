using Android.Views;

namespace SelveTor.Droid.HelperGeneral
{
    class WebviewTouchListenerUnscrollable : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// Consumes every touch, so the attached view never scrolls or receives clicks.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            //true: touch gesture consumed
            //false: touch gesture not consumed
            return true;
        }
    }
}
