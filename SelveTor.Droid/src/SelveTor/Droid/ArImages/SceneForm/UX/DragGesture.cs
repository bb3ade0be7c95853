using Android.Views;
using Google.AR.Sceneform;
using Google.AR.Sceneform.Math;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// One-finger drag. It starts once the finger has moved a tenth of an inch from where it went
    /// down.
    /// </summary>
    public class DragGesture : BaseGesture<DragGesture>
    {
        /// <summary>
        /// The slop is measured from the down point; at 400 pixels per inch, a 40 pixel move starts
        /// the drag.
        /// </summary>
        private const float slopInches = 0.1f;

        private readonly int _pointerId;
        private readonly Vector3 _startPosition;
        private readonly Vector3 _position;

        public DragGesture(GesturePointersUtility gesturePointersUtility, HitTestResult hitTestResult, MotionEvent motionEvent) : base(gesturePointersUtility)
        {
            // ActionIndex names the finger that landed for Down and PointerDown.
            _pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);
            _startPosition = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId);
            _position = new Vector3(_startPosition);
            // The target is null when the touch hit no node.
            targetNode = hitTestResult?.Node;
        }

        /// <summary>
        /// The finger's current screen position, in pixels.
        /// </summary>
        public Vector3 GetPosition()
        {
            return new Vector3(_position);
        }

        protected override bool CanStart(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            // This is the finger the event is about; it is compared only for Up and PointerUp.
            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            // Another gesture already holds this finger, so this candidate gives up.
            if (gesturePointersUtility.IsPointerIdRetained(_pointerId))
            {
                Cancel();
                return false;
            }

            switch (motionEvent.ActionMasked)
            {
                case MotionEventActions.Cancel:
                    Cancel();
                    return false;

                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    // Another finger lifting leaves the candidate waiting.
                    if (pointerId == _pointerId)
                    {
                        Cancel();
                    }
                    return false;

                case MotionEventActions.Move:
                    break;

                default:
                    return false;
            }

            // A second finger makes it a twist rather than a drag.
            if (motionEvent.PointerCount > 1)
            {
                Cancel();
                return false;
            }

            var newPosition = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId);
            var distance = Vector3.Subtract(newPosition, _startPosition).Length();

            // The distance is from where the finger went down, not from the last move.
            return gesturePointersUtility.PixelsToInches(distance) >= slopInches;
        }

        protected override void OnStart(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            _position.Set(GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId));
            // Holding the finger makes other candidates on it cancel themselves in CanStart.
            gesturePointersUtility.RetainPointerId(_pointerId);
        }

        protected override bool UpdateGesture(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            switch (motionEvent.ActionMasked)
            {
                case MotionEventActions.Cancel:
                    Cancel();
                    return false;

                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    if (pointerId == _pointerId)
                    {
                        // Lifting this finger completes the drag, and lifting any other finger is
                        // ignored.
                        Complete();
                    }
                    return false;

                case MotionEventActions.Move:
                    _position.Set(GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId));
                    return true;

                default:
                    return false;
            }
        }

        protected override void OnCancel() {}

        protected override void OnFinish()
        {
            // The finger is let go so new candidates may claim it again.
            gesturePointersUtility.ReleasePointerId(_pointerId);
        }

        protected override DragGesture GetSelf()
        {
            return this;
        }
    }
}
