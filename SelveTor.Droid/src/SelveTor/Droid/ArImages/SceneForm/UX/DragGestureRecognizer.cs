using Android.Views;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    public class DragGestureRecognizer : BaseGestureRecognizer<DragGesture>
    {
        public DragGestureRecognizer(GesturePointersUtility gesturePointersUtility) : base(gesturePointersUtility) { }

        protected override void TryCreateGestures(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            // A candidate is made for each free finger that lands.
            var action = motionEvent.ActionMasked;
            if ((action == MotionEventActions.Down || action == MotionEventActions.PointerDown) && !gesturePointersUtility.IsPointerIdRetained(pointerId))
            {
                // If a second finger comes down, this candidate's own CanStart cancels it.
                gestures.Add(new DragGesture(gesturePointersUtility, hitTestResult, motionEvent));
            }
        }
    }
}
