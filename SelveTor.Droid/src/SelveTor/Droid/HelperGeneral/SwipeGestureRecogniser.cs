/*
 * A gesture listener that turns taps and flings into calls on an ISwipeGestureRecogniser. OnFling
 * compares the start and end positions of a fling. It reports a swipe on an axis when the travel
 * along that axis is between 120 and 1000 pixels and the travel across it stays under 250.
 */
using System;
using Android.Views;
using Math = System.Math;

namespace SelveTor.Droid.HelperGeneral
{
    public class SwipeGestureRecogniser : GestureDetector.SimpleOnGestureListener
    {
        private const int MIN_CROSS_SWIPE_DISTANCE = 250;
        private const int MIN_SWIPE_DISTANCE_X = 120;
        private const int MIN_SWIPE_DISTANCE_Y = 120;
        private const int MAX_SWIPE_DISTANCE_X = 1000;
        private const int MAX_SWIPE_DISTANCE_Y = 1000;

        private readonly ISwipeGestureRecogniser mListener;

        public SwipeGestureRecogniser(ISwipeGestureRecogniser mListener) { this.mListener = mListener; }

        public override bool OnSingleTapUp(MotionEvent e) {
            mListener.OnSingleTapUp();
            return true;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // Flings whose two events have different pointer indexes are ignored and reported as
            // not handled.
            if (e1.ActionIndex != e2.ActionIndex) return false;
        	
            // Start minus end, so a positive delta means the finger moved left or up. Example:
            // moving from x 500 to x 300 gives 200, which raises OnSwipeLeft.
            var deltaX = e1.GetX() - e2.GetX();
            var deltaY = e1.GetY() - e2.GetY();
            var deltaXAbs = Math.Abs(deltaX);
            var deltaYAbs = Math.Abs(deltaY);
            if (deltaXAbs >= MIN_SWIPE_DISTANCE_X && deltaXAbs <= MAX_SWIPE_DISTANCE_X && deltaYAbs < MIN_CROSS_SWIPE_DISTANCE) {
                if (deltaX > 0) {
                    mListener.OnSwipeLeft();
                }
                else {
                    mListener.OnSwipeRight();
                }
            }

            // Checked independently of the horizontal case, so a diagonal fling with both travels
            // between 120 and 249 pixels raises two callbacks.
            if (deltaYAbs >= MIN_SWIPE_DISTANCE_Y && deltaYAbs <= MAX_SWIPE_DISTANCE_Y && deltaXAbs < MIN_CROSS_SWIPE_DISTANCE) {
                if (deltaY > 0) {
                    mListener.OnSwipeUp();
                }
                else {
                    mListener.OnSwipeDown();
                }
            }
            return true;
        }

        public interface ISwipeGestureRecogniser
        {
            void OnSwipeUp();
            void OnSwipeDown();
            void OnSwipeLeft();
            void OnSwipeRight();
            void OnSingleTapUp();
        }
    }
}
