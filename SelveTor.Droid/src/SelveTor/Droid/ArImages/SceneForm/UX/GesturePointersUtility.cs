using System.Collections.Generic;
using Android.Util;
using Android.Views;
using Google.AR.Sceneform.Math;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Keeps track of which pointers a started gesture owns, so two gestures never share a finger,
    /// and converts between screen inches and pixels.
    /// </summary>
    public class GesturePointersUtility
    {
        private readonly DisplayMetrics _displayMetrics;
        private readonly HashSet<int> _retainedPointerIds = new HashSet<int>();

        public GesturePointersUtility(DisplayMetrics displayMetrics)
        {
            _displayMetrics = displayMetrics;
        }

        public void RetainPointerId(int pointerId)
        {
            _retainedPointerIds.Add(pointerId);
        }

        public void ReleasePointerId(int pointerId)
        {
            _retainedPointerIds.Remove(pointerId);
        }

        public bool IsPointerIdRetained(int pointerId)
        {
            return _retainedPointerIds.Contains(pointerId);
        }

        public float InchesToPixels(float inches)
        {
            return TypedValue.ApplyDimension(ComplexUnitType.In, inches, _displayMetrics);
        }

        public float PixelsToInches(float pixels)
        {
            return pixels / InchesToPixels(1f);
        }

        /// <summary>
        /// The screen position of the pointer with this id, in pixels; z is always 0.
        /// </summary>
        public static Vector3 MotionEventToPosition(MotionEvent motionEvent, int pointerId)
        {
            var index = motionEvent.FindPointerIndex(pointerId);
            return new Vector3(motionEvent.GetX(index), motionEvent.GetY(index), 0f);
        }
    }
}
