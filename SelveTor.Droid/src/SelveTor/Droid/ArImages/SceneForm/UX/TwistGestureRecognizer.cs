/*
 * Creates candidate twist gestures when a finger lands while at least one other is down. For the
 * new pointer it adds one TwistGesture per other pointer that is not already claimed, and each
 * candidate then competes to start on its own.
 */
using Android.Views;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    public class TwistGestureRecognizer : BaseGestureRecognizer<TwistGesture>
    {
        public TwistGestureRecognizer(GesturePointersUtility gesturePointersUtility) : base(gesturePointersUtility) { }

        protected override void TryCreateGestures(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            if (motionEvent.PointerCount < 2)
            {
                return;
            }

            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            // Check for multiple pointers getting placed down at the same time.
            var action = motionEvent.ActionMasked;
            // Only a landing pointer creates gestures, and only while that pointer is free.
            if ((action != MotionEventActions.Down && action != MotionEventActions.PointerDown) || gesturePointersUtility.IsPointerIdRetained(pointerId))
            {
                return;
            }

            for (var i = 0; i < motionEvent.PointerCount; i++)
            {
                var otherPointerID = motionEvent.GetPointerId(i);

                if (otherPointerID == pointerId || gesturePointersUtility.IsPointerIdRetained(otherPointerID))
                {
                    continue;
                }

                // Example: with fingers A and B down and C landing, one candidate pairs C with A
                // and another pairs C with B.
                gestures.Add(new TwistGesture(gesturePointersUtility, motionEvent, otherPointerID));
            }
        }
    }
}
