using Android.Views;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    public class PinchGestureRecognizer : BaseGestureRecognizer<PinchGesture>
    {
        public PinchGestureRecognizer(GesturePointersUtility gesturePointersUtility) : base(gesturePointersUtility) { }

        protected override void TryCreateGestures(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            // A pinch needs at least two fingers on screen.
            if (motionEvent.PointerCount < 2)
            {
                return;
            }

            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            var action = motionEvent.ActionMasked;
            // Only a free finger landing makes candidates, and every other event is ignored.
            if ((action != MotionEventActions.Down && action != MotionEventActions.PointerDown) || gesturePointersUtility.IsPointerIdRetained(pointerId))
            {
                return;
            }

            // One candidate for each other free finger, as for twists.
            for (var i = 0; i < motionEvent.PointerCount; i++)
            {
                var otherPointerId = motionEvent.GetPointerId(i);

                // With two free fingers down and a third landing, two candidates are made, one
                // paired with each.
                if (otherPointerId == pointerId || gesturePointersUtility.IsPointerIdRetained(otherPointerId))
                {
                    continue;
                }

                gestures.Add(new PinchGesture(gesturePointersUtility, motionEvent, otherPointerId));
            }
        }
    }
}
