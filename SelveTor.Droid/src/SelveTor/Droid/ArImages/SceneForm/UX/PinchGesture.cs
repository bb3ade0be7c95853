using System;
using Android.Views;
using Google.AR.Sceneform;
using Google.AR.Sceneform.Math;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Two-finger pinch. It starts once the gap between the fingers has changed by 0.05 inch.
    /// </summary>
    public class PinchGesture : BaseGesture<PinchGesture>
    {
        /// <summary>
        /// With a gap of 1.00 inch, the pinch starts at 1.05 or 0.95.
        /// </summary>
        private const float slopInches = 0.05f;

        private readonly int _pointerId1;
        private readonly int _pointerId2;
        private readonly float _startGapInches;

        private float _gapInches;
        private float _gapDeltaInches;

        public PinchGesture(GesturePointersUtility gesturePointersUtility, MotionEvent motionEvent, int pointerId2) : base(gesturePointersUtility)
        {
            // The first finger is the one that landed on this event, and the recognizer picks the
            // second.
            _pointerId1 = motionEvent.GetPointerId(motionEvent.ActionIndex);
            _pointerId2 = pointerId2;
            // The slop is measured from the gap when the candidate was made.
            _startGapInches = GapInches(motionEvent);
            _gapInches = _startGapInches;
        }

        /// <summary>
        /// How much the gap has opened (positive) or closed since the last update, in inches.
        /// </summary>
        public float GetGapDeltaInches()
        {
            return _gapDeltaInches;
        }

        protected override bool CanStart(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            // If another gesture holds either finger, this candidate gives up.
            if (gesturePointersUtility.IsPointerIdRetained(_pointerId1) || gesturePointersUtility.IsPointerIdRetained(_pointerId2))
            {
                Cancel();
                return false;
            }

            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            switch (motionEvent.ActionMasked)
            {
                case MotionEventActions.Cancel:
                    Cancel();
                    return false;

                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    // Only lifting one of the pair cancels it; lifting a third finger does not.
                    if (pointerId == _pointerId1 || pointerId == _pointerId2)
                    {
                        Cancel();
                    }
                    return false;

                case MotionEventActions.Move:
                    break;

                default:
                    return false;
            }

            // Opening and closing both count toward the slop.
            return Math.Abs(GapInches(motionEvent) - _startGapInches) >= slopInches;
        }

        protected override void OnStart(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            gesturePointersUtility.RetainPointerId(_pointerId1);
            gesturePointersUtility.RetainPointerId(_pointerId2);
            // The gap is reset here, so the first delta runs from the start. For example, made at
            // 1.00, started at 1.06 and updated at 1.10 gives 0.04, not 0.10.
            _gapInches = GapInches(motionEvent);
            _gapDeltaInches = 0f;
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
                    if (pointerId == _pointerId1 || pointerId == _pointerId2)
                    {
                        Complete();
                    }
                    return false;

                case MotionEventActions.Move:
                    break;

                default:
                    return false;
            }

            var gapInches = GapInches(motionEvent);
            // A gap going from 1.20 to 1.25 gives +0.05, and from 1.25 to 1.18 gives -0.07.
            _gapDeltaInches = gapInches - _gapInches;
            _gapInches = gapInches;
            return true;
        }

        protected override void OnCancel() {}

        protected override void OnFinish()
        {
            // Both fingers are let go so new candidates may claim them.
            gesturePointersUtility.ReleasePointerId(_pointerId1);
            gesturePointersUtility.ReleasePointerId(_pointerId2);
        }

        protected override PinchGesture GetSelf()
        {
            return this;
        }

        private float GapInches(MotionEvent motionEvent)
        {
            var position1 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId1);
            var position2 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId2);
            // The straight-line distance between the two fingers, converted to inches.
            return gesturePointersUtility.PixelsToInches(Vector3.Subtract(position1, position2).Length());
        }
    }
}
